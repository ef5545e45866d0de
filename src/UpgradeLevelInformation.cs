/*
 * Fills either the localized "Level" caption, when NameMagic is set, or the spell's level number.
 * The number gets a coloured " +1" suffix when the spell is owned and its cards reach
 * Phibonachi.Numbers[level], that is, when cards unlock an upgrade; gold is not checked.
 */
using UnityEngine;

public class UpgradeLevelInformation : MonoBehaviour 
{
	public bool NameMagic;
	void Start ()
	{
		MenuAgregator.LabelUpgradeEvent += NewLabel;
	}
	void OnDestroy()
	{
		MenuAgregator.LabelUpgradeEvent -= NewLabel;
	}
	void NewLabel (MagicInformation Sign)
	{
		if (NameMagic) {
			gameObject.GetComponent<UILabel> ().text = Words.GetWords ("Level") + " : ";
		} else {
			if (GameStats.GetSpell_Level (Sign.GetName ()) > 0) {
				if (GameStats.GetSpell_Card (Sign.GetName ()) >= Phibonachi.Numbers [GameStats.GetSpell_Level (Sign.GetName ())]) {
					gameObject.GetComponent<UILabel> ().text = GameStats.GetSpell_Level (Sign.GetName ()) + "[ABFF00] +1[-]";
				} else {
					gameObject.GetComponent<UILabel> ().text = GameStats.GetSpell_Level (Sign.GetName ()) + string.Empty;
				}
			} else {
				gameObject.GetComponent<UILabel> ().text = GameStats.GetSpell_Level (Sign.GetName ()) + string.Empty;
			}
		}
	}
}
