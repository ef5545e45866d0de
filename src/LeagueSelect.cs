/*
 * On click, passes its configured league to MenuAgregator.CallLeagueVoid.
 */
using UnityEngine;

public class LeagueSelect : MonoBehaviour 
{
	public Leagues leagues = Leagues.Bronze;
	void OnClick ()
	{
		MenuAgregator.CallLeagueVoid(leagues);
	}
}
