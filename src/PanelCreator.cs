/*
 * When GameStats reports a nonzero fight, it spends one battle and adds the Main panel; otherwise
 * it adds Tutorial.
 */
using UnityEngine;

public class PanelCreator : MonoBehaviour {

	public GameObject Tutorial;
	public GameObject Main;

	void Start () {
		if (GameStats.GetFight () != 0) {
			GameStats.SetBattles (GameStats.GetBattles () - 1);
			NGUITools.AddChild (gameObject, Main);
		} else {
			NGUITools.AddChild (gameObject, Tutorial);
		}
	}
}
