/*
 * Shows owned cards over cards needed for the spell's current level, e.g. 3 owned and
 * Phibonachi.Numbers[level] = 5 gives "3/5".
 */
using UnityEngine;

public class UpgradeCardsInformation : MonoBehaviour {

	void Start ()
	{
		MenuAgregator.LabelUpgradeEvent += NewLabel;
	}
	void OnDestroy()
	{
		MenuAgregator.LabelUpgradeEvent -= NewLabel;
	}
	void NewLabel(MagicInformation Sign)
	{
		gameObject.GetComponent<UILabel> ().text = GameStats.GetSpell_Card (Sign.GetName ()) + "/" + Phibonachi.Numbers [GameStats.GetSpell_Level (Sign.GetName ())];
	}
}
