/*
 * Lights a star ("star_2", otherwise "star_1") when StarNumber is at most the spell level divided
 * by 10 and floored. This is checked at Start, on LabelUpgradeEvent for this MagicInformation, and
 * on CardsEvent naming its spell.
 */
using UnityEngine;

public class StarInformation : MonoBehaviour {

	public MagicInformation MI;
	public int StarNumber;
	// Use this for initialization
	void Start () {
		Star_Information(MI);
		MenuAgregator.LabelUpgradeEvent += new MenuAgregator.LabelUpgradeDelegate(Star_Information);
		MenuAgregator.CardsEvent += new MenuAgregator.CardsDelegate(ReviewCardInformation);
	}

	private void OnDestroy() {
		MenuAgregator.LabelUpgradeEvent -= new MenuAgregator.LabelUpgradeDelegate(Star_Information);
		MenuAgregator.CardsEvent -= new MenuAgregator.CardsDelegate(ReviewCardInformation);
	}

	private void ReviewCardInformation(string Name) {
		if (MI.GetName() == Name) {
			// Level 23 floors to 2, so stars 1 and 2 light and star 3 stays dim; a StarNumber of 0
			// is always lit.
			if (StarNumber <= Mathf.Floor(GameStats.GetSpell_Level(MI.GetName())/10f)) {
				gameObject.GetComponent<UISprite>().spriteName = "star_2";
			} else {
				gameObject.GetComponent<UISprite>().spriteName = "star_1";
			}
		}
	}

	private void Star_Information(MagicInformation Mi) {
		// This event is matched by reference, while CardsEvent is matched by the spell's name.
		if (Mi == MI) {
			if (StarNumber <= Mathf.Floor(GameStats.GetSpell_Level(MI.GetName())/10f)) {
				gameObject.GetComponent<UISprite>().spriteName = "star_2";
			} else {
				gameObject.GetComponent<UISprite>().spriteName = "star_1";
			}
		}
	}
}
