/*
 * Sets the star sprite once at Start by the same rule as StarInformation, using the spell named
 * DM.Key.
 */
using UnityEngine;

public class StarInformationInGame : MonoBehaviour {
	public DragMagic DM;
	public int StarNumber;

	void Start () {
		Star_Information();
	}

	private void Star_Information() {
		if (StarNumber <= Mathf.Floor(GameStats.GetSpell_Level(DM.Key)/10f)) {
			gameObject.GetComponent<UISprite>().spriteName = "star_2";
		} else {
			gameObject.GetComponent<UISprite>().spriteName = "star_1";
		}
	}
}
