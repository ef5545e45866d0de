/*
 * Sends the click to Analytics, using SaveLabel's chosen name when Ok, otherwise Cancel.
 */
using UnityEngine;

public class SelectPhrase : MonoBehaviour {

	public bool Ok;

	void OnClick()
	{
		if (Ok) {
			Analytics.Button (SaveLabel.phrase);
		} else {
			Analytics.Button ("Cancel Button");
		}
	}
}
