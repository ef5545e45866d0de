/*
 * Shows GetRating() in the label; Awake stores the latest instance so other code can call Review
 * to refresh it.
 */
using UnityEngine;

public class RatingCost : MonoBehaviour {
	
	public static RatingCost instance;
	
	void Awake() {
		instance = this;
	}
	
	void Start () {
		gameObject.GetComponent<UILabel>().text = GameStats.GetRating().ToString();
	}
	
	public void Review () {
		gameObject.GetComponent<UILabel>().text = GameStats.GetRating().ToString();
	}
}
