/*
 * Clicking forwards this button's Player flag to MenuAgregator.StatsVoid.
 */
using UnityEngine;

public class StatsCallClass : MonoBehaviour {

	public bool Player = false;
	
	void OnClick(){
		MenuAgregator.StatsVoid( Player );
	}
}
