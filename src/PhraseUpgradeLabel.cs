/*
 * Shows the label only for a spell above level 0 whose card count reaches the Phibonachi.Numbers
 * entry for its level, rechecked on each LabelUpgradeEvent. For example, a level 3 spell needs 5
 * cards.
 */
using UnityEngine;

public class PhraseUpgradeLabel : MonoBehaviour {

	// Use this for initialization
	void Start () {
		MenuAgregator.LabelUpgradeEvent += new MenuAgregator.LabelUpgradeDelegate(NewLabel);
	}

	private void OnDestroy() {
		MenuAgregator.LabelUpgradeEvent -= new MenuAgregator.LabelUpgradeDelegate(NewLabel);
	}

	private void NewLabel(MagicInformation Mi) {
		if (GameStats.GetSpell_Level(Mi.GetName()) > 0) {
			if (GameStats.GetSpell_Card(Mi.GetName()) >= Phibonachi.Numbers[GameStats.GetSpell_Level(Mi.GetName())]) {
				gameObject.GetComponent<UILabel>().alpha = 1;
			} else {
				gameObject.GetComponent<UILabel>().alpha = 0;
			}
		} else {
			gameObject.GetComponent<UILabel>().alpha = 0;
		}
	}
}
