using UnityEngine;

/// <summary>
/// A character button of the first-run menu: stores its side and sex, marks the choice made
/// ("FirstGender", read by NextScene) and tells the pictures through MenuAgregator.SideAndSex.
/// </summary>
public class UpgradeMenuSex : MonoBehaviour
{
	public string Side = "Light";
	public string Sex = "Male";

	void OnClick ()
	{
		GameStats.SetSide (Side);
		GameStats.SetSex (Sex);
		PlayerPrefs.SetInt ("FirstGender", 1);
		MenuAgregator.SideAndSex (Side, Sex);
	}
}
