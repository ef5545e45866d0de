/*
 * Starts hidden and shows its root panel by scaling it to one when Purchaser raises
 * showNoInternet. A close click scales the panel back to zero.
 */
using UnityEngine;

public class NoInternetAlert : MonoBehaviour {

	public Transform root;

	void Start () {
		Close();
	}

	void OnEnable () {
		Purchaser.showNoInternet += Show;
		NoInternetAlertClose.closeClick += Close;
	}
	
	void OnDisable () {
		Purchaser.showNoInternet -= Show;
		NoInternetAlertClose.closeClick -= Close;
	}

	void Show () {
		root.localScale = Vector3.one;
	}
	
	void Close () {
		root.localScale = Vector3.zero;
	}
}
