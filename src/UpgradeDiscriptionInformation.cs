/*
 * On each LabelUpgradeEvent, shows the description that PossibleMagic.Discription holds for the
 * chosen spell's name.
 */
using UnityEngine;

public class UpgradeDiscriptionInformation : MonoBehaviour {
	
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
		gameObject.GetComponent<UILabel> ().text = PossibleMagic.Discription [Sign.GetName ()];
	}
}
