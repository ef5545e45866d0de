/*
 * Shows either the "NoAds" or the "Ads" menu element and parks the other 6000 units up, based on
 * the saved "Paid" flag, at Start and again each time Purchaser raises purchaseAdsComplete.
 */
using UnityEngine;
using System.Collections;

public class AdsPosition : MonoBehaviour {
	// Use this for initialization
	void Start () {
		SEVENT ();
		Purchaser.purchaseAdsComplete += SEVENT;
	}

	void OnDestroy ()
	{
		// Unsubscribing keeps the static event from calling SEVENT on a destroyed component.
		Purchaser.purchaseAdsComplete -= SEVENT;
	}

	IEnumerator Cor ()
	{
		while (true) 
		{
			if (AMEvents.Ad.Banner.IsAdDisabled ())
			{
				MenuAgregator.LocalPosition ("NoAds" , Vector3.zero);
				MenuAgregator.LocalPosition ("Ads" , Vector3.up * 6000);
			}
			else
			{
				MenuAgregator.LocalPosition ("NoAds" , Vector3.up * 6000);
				MenuAgregator.LocalPosition ("Ads" , Vector3.zero);
			}
			yield return new WaitForSeconds (1.0f);
		}
	}

	void SEVENT ()
	{
		if (PlayerPrefs.GetInt ("Paid" , 0) == 1)
		{
			MenuAgregator.LocalPosition ("NoAds" , Vector3.zero);
			MenuAgregator.LocalPosition ("Ads" , Vector3.up * 6000);
		}
		else
		{
			MenuAgregator.LocalPosition ("NoAds" , Vector3.up * 6000);
			MenuAgregator.LocalPosition ("Ads" , Vector3.zero);
		}
	}
}
