/*
 * Shows the gold cost of the next upgrade, Gold.coefficient[level - 1] / Gold.coefficient[0], only
 * for an owned spell (level above 0) with enough cards. The cost is white when affordable and red
 * otherwise, and it is hidden by zero alpha in every other case; the same test sets the upgrade
 * button's sprite.
 */
using UnityEngine;

public class UpgradeLabel : MonoBehaviour
{
	void Start ()
	{
		MenuAgregator.LabelUpgradeEvent += NewLabel;
	}
	void OnDestroy()
	{
		MenuAgregator.LabelUpgradeEvent -= NewLabel;
	}
	void NewLabel (MagicInformation Mi)
	{
		if (GameStats.GetSpell_Level (Mi.GetName ()) > 0) {
			if (GameStats.GetSpell_Card (Mi.GetName ()) >= Phibonachi.Numbers [GameStats.GetSpell_Level (Mi.GetName ())]) {
				gameObject.GetComponent<UILabel> ().text = (Gold.coefficient [GameStats.GetSpell_Level (Mi.GetName ()) - 1] / Gold.coefficient [0]).ToString();
				gameObject.GetComponent<UILabel>().alpha = 1;
				if (GameStats.GetGold() >= Gold.coefficient [GameStats.GetSpell_Level (Mi.GetName ()) - 1] / Gold.coefficient [0]) {
					gameObject.GetComponent<UILabel>().color = Color.white;
				} else {
					gameObject.GetComponent<UILabel>().color = Color.red;
				}
			} else {
				gameObject.GetComponent<UILabel> ().alpha = 0;
			}
		} else {
			gameObject.GetComponent<UILabel> ().alpha = 0;
		}
	}
}
