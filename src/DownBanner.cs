using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class DownBanner : MonoBehaviour {
	public Sprite[] downBanner;

	public string url = "https://itunes.apple.com/us/app/idYOUR_APP_ID";
	void Start()
	{
		// Banner rotation starts only while ads are unpaid. SEVENT runs now and again on purchase,
		// which hides the banner at once.
		if (PlayerPrefs.GetInt ("Paid", 0) == 0) {
			StartCoroutine (Banner ());
		}

		SEVENT ();

		Purchaser.purchaseAdsComplete += SEVENT;
	}

	void OnClick()
	{
		Application.OpenURL (url);
	}

	IEnumerator Banner()
	{
		for (int i = 0; i < downBanner.Length; i++) {
			yield return new WaitForSeconds (Random.Range (5f, 15f));
			GetComponent<UI2DSprite> ().sprite2D = downBanner [i];
		}

		// After the last sprite the cycle starts over, so sprites keep changing every 5 to 15
		// seconds; with no sprites there is nothing to change, and no cycle.
		if (downBanner.Length > 0) {
			StartCoroutine (Banner());
		}
	}

	void OnDestroy()
	{
		Purchaser.purchaseAdsComplete -= SEVENT;
	}

	void SEVENT()
	{
		if (PlayerPrefs.GetInt ("Paid", 0) == 1) {
			GetComponent<UI2DSprite> ().alpha = 0;
		} else {
			GetComponent<UI2DSprite> ().alpha = 1;
		}
	}
}
