using UnityEngine;

public class ShieldLabel : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Set once at Start, so later rating changes do not update the label.
		gameObject.GetComponent<UILabel>().text = Power.ShieldNum( GameStats.GetRating() ).ToString();
	}
}
