/*
 * Clicking hands this spell, MI, to MenuAgregator.labelupgrade.
 */
using UnityEngine;

public class UpgradeInformation : MonoBehaviour {
	public MagicInformation MI;
	public string Side = "Light";
	void OnClick ()
	{
		MenuAgregator.labelupgrade (MI);
	}
}
