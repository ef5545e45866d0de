/*
 * On a Mac, as reported by ResizeManager, moves both objects to their inspector positions;
 * otherwise nothing changes.
 */
using UnityEngine;

public class MacCorrector : MonoBehaviour {

	public GameObject VideoButton;
	public GameObject Purchase;

	public Vector3 VecVideoButton;
	public Vector3 VecPurchase;

	void Start () {
		if (ResizeManager.IsMac) {
			VideoButton.transform.localPosition = VecVideoButton;
			Purchase.transform.localPosition = VecPurchase;
		}
	}
}
