/*
 * Writes the floored silver amount to the label at Start and every frame, so it follows changes
 * without needing events.
 */
using UnityEngine;

public class SilverCount : MonoBehaviour {

	// Use this for initialization
	void Start () {
		gameObject.GetComponent<UILabel>().text = "" + Mathf.Floor(GameStats.GetSilver()) + "";
	}
	
	void Update() {
		gameObject.GetComponent<UILabel>().text = "" + Mathf.Floor(GameStats.GetSilver()) + "";
	}
}
