/*
 * Clicking sends Key and NewPosition to MenuAgregator.LocalPosition to move a panel.
 */
using UnityEngine;

public class UpgradeMenuLocalPosition : MonoBehaviour {
	public Vector3 NewPosition;
	public string Key;
	void OnClick()
	{
		MenuAgregator.LocalPosition (Key,NewPosition);
	}
}
