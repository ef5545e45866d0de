/*
 * On click, advances the fight counter and records a win or loss from the two star counts; equal
 * counts record neither.
 */
using UnityEngine;

public class ChangeFight : MonoBehaviour {



	void OnClick ()
	{
		GameStats.SetFight(GameStats.GetFight()+1);

		if(WinClass.Star>WinClass.Star2)
		{
			GameStats.SetWin(GameStats.GetWin()+1);
		}
		else
		{
			if(WinClass.Star2>WinClass.Star)
			{
				GameStats.SetLose(GameStats.GetLose()+1);
			}
		}
	}
}
