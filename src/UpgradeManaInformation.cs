/*
 * Shows the localized "Mana" caption when NameMagic is set, or else the chosen spell's mana value
 * from SpellParser.Mana, keyed by the spell's name.
 */
using UnityEngine;

public class UpgradeManaInformation : MonoBehaviour 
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
			gameObject.GetComponent<UILabel> ().text = Words.GetWords ("Mana") + " : ";
		} else {
			gameObject.GetComponent<UILabel> ().text = SpellParser.Mana [Sign.GetName ()] + string.Empty;
		}
	}
}
