/*
 * Sets the sprite's fill from owned cards divided by the Phibonachi.Numbers count for the spell's
 * current level, on each LabelUpgradeEvent.
 */
using UnityEngine;

public class UpgradeFillCardsInformation : MonoBehaviour {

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
		gameObject.GetComponent<UISprite> ().fillAmount = GameStats.GetSpell_Card (Sign.GetName ())/Phibonachi.Numbers [GameStats.GetSpell_Level (Sign.GetName ())];
	}
}
