using UnityEngine;

public class ShieldIcon : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// The atlas needs a sprite named after Power.Shield's result for the current rating.
		gameObject.GetComponent<UISprite>().spriteName = Power.Shield( GameStats.GetRating() ).ToString();
	}
}
