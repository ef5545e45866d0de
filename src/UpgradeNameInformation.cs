/*
 * On each LabelUpgradeEvent, shows the chosen spell's display name from PossibleMagic.Name in
 * upper case.
 */
using UnityEngine;

public class UpgradeNameInformation : MonoBehaviour {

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
		gameObject.GetComponent<UILabel> ().text = PossibleMagic.Name [Sign.GetName ()].ToUpper();
	}
}
