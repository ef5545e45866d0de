/*
 * Shows this label only for an owned spell whose cards reach Phibonachi.Numbers[level], the same
 * card test the upgrade cost label uses; gold is not checked, and otherwise alpha is 0.
 */
using UnityEngine;

public class UpgradeNumberLabel : MonoBehaviour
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
				gameObject.GetComponent<UILabel>().alpha = 1;
			} else {
				gameObject.GetComponent<UILabel> ().alpha = 0;
			}
		} else {
			gameObject.GetComponent<UILabel> ().alpha = 0;
		}
	}
}
