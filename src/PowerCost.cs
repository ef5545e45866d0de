/*
 * Shows GetForce() floored and left-padded with zeros to four digits, with the padding wrapped in
 * an NGUI colour tag. For example, 57.9 becomes "[504343]00[-]57", and values with four or more
 * digits get no padding.
 */
using UnityEngine;

public class PowerCost : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Delay();
		GameStats.RewiewEvent += new GameStats.RewiewDelegate(Review);
	}
	
	private void OnDestroy() {
		GameStats.RewiewEvent -= new GameStats.RewiewDelegate(Review);
	}
	
	private void Review() {
		// Invoke finds Delay by name, so renaming that method breaks the refresh; the refresh runs
		// 0.2 seconds after each RewiewEvent.
		Invoke("Delay",0.2f);
	}
	
	private void Delay() {
		switch (Mathf.Floor(GameStats.GetForce()).ToString().Length) {
		case 1:
			gameObject.GetComponent<UILabel>().text = "[504343]000[-]" + Mathf.Floor(GameStats.GetForce());
			break;
		case 2:
			gameObject.GetComponent<UILabel>().text = "[504343]00[-]" + Mathf.Floor(GameStats.GetForce());
			break;
		case 3:
			gameObject.GetComponent<UILabel>().text = "[504343]0[-]" + Mathf.Floor(GameStats.GetForce());
			break;
		case 4:
			gameObject.GetComponent<UILabel>().text = ""  + Mathf.Floor(GameStats.GetForce());
			break;
		default:
			gameObject.GetComponent<UILabel>().text = ""  + Mathf.Floor(GameStats.GetForce());
			break;
		}
	}
}
