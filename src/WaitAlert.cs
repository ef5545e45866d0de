/*
 * Starts hidden and shows a wait panel by scaling its root to one when Purchaser raises showWait.
 * The panel is scaled back to zero on closeWait or a close click.
 */
using UnityEngine;

public class WaitAlert : MonoBehaviour {

	public Transform root;
	
	void Start () {
		Close();
	}
	
	void OnEnable () {
		Purchaser.showWait += Show;
		Purchaser.closeWait += Close;
		WaitAlertClose.closeClick += Close;
	}
	
	void OnDisable () {
		Purchaser.showWait -= Show;
		Purchaser.closeWait -= Close;
		WaitAlertClose.closeClick -= Close;
	}
	
	void Show () {
		root.localScale = Vector3.one;
		Debug.Log ("Show wait");
	}
	
	void Close () {
		root.localScale = Vector3.zero;
		Debug.Log ("Close wait");
	}
}
