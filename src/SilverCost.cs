/*
 * Shows GetSilver() floored and left-padded to seven digits, with the padding zeros inside an NGUI
 * colour tag. The label is drawn at Start and again on each RewiewEvent, with no delay.
 */
using UnityEngine;

public class SilverCost : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Review();
		// The handler is subscribed after the first draw, and OnDestroy removes the same method
		// from the static event.
		GameStats.RewiewEvent += new GameStats.RewiewDelegate(Review);
	}
	
	private void OnDestroy() {
		GameStats.RewiewEvent -= new GameStats.RewiewDelegate(Review);
	}
	
	private void Review() {
		// The digit count picks the padding: 4200 has 4 digits and becomes "[504343]000[-]4200",
		// while seven or more digits get no padding.
		switch (Mathf.Floor(GameStats.GetSilver()).ToString().Length) {
		case 1:
			gameObject.GetComponent<UILabel>().text = "[504343]000000[-]" + Mathf.Floor(GameStats.GetSilver());
			break;
		case 2:
			gameObject.GetComponent<UILabel>().text = "[504343]00000[-]" + Mathf.Floor(GameStats.GetSilver());
			break;
		case 3:
			gameObject.GetComponent<UILabel>().text = "[504343]0000[-]" + Mathf.Floor(GameStats.GetSilver());
			break;
		case 4:
			gameObject.GetComponent<UILabel>().text = "[504343]000[-]" + Mathf.Floor(GameStats.GetSilver());
			break;
		case 5:
			gameObject.GetComponent<UILabel>().text = "[504343]00[-]" + Mathf.Floor(GameStats.GetSilver());
			break;
		case 6:
			gameObject.GetComponent<UILabel>().text = "[504343]0[-]" + Mathf.Floor(GameStats.GetSilver());
			break;
		case 7:
			gameObject.GetComponent<UILabel>().text = "" + Mathf.Floor(GameStats.GetSilver());
			break;
		default:
			gameObject.GetComponent<UILabel>().text = "" + Mathf.Floor(GameStats.GetSilver());
			break;
		}
	}
}
