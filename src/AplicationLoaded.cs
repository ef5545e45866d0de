/*
 * Picks one of two panels from the saved "Paid" flag. When ads are not disabled, it counts down on
 * panel One, then shows an interstitial, or a video on Mac, and switches to panel Two, unless
 * OnClick cuts it short.
 */
using UnityEngine;
using System.Collections;

public class AplicationLoaded : MonoBehaviour {
	public UIPanel One;
	public UIPanel Two;
	public UILabel text;
	public bool Paid;
	private bool RemoveAdsClick;
	int Number = 11;
	// Use this for initialization
	void Start () 
	{
		if (Paid)
		{
			// Ticking Paid in the inspector stores the flag in PlayerPrefs before it is read
			// below.
			PlayerPrefs.SetInt ("Paid" , 1);
		}
		if (PlayerPrefs.GetInt ("Paid", 0) == 0) IsNotAdDisabled (); else IsAdDisabled ();
	}

	void IsAdDisabled ()
	{
		One.alpha = 0;
		Two.alpha = 1;
	}

	void IsNotAdDisabled ()
	{
		One.alpha = 1;
		Two.alpha = 0;
		StartCoroutine (Ads());
	}

	IEnumerator Ads ()
	{
		// Number starts at 11 and each pass waits 1.2 s, decrements and shows at most 10, so the
		// label reads 10, 9 ... 4 over seven passes, about 8.4 s.
		while (Number > 4)
		{
			string s = Words.GetWords ("Application");
			if (Number > 10)
			{
				s = s.Replace ("X" , 10 + string.Empty);
			}
			else
			{
				s = s.Replace ("X" , Number + string.Empty);
			}
			yield return new WaitForSeconds (1.2f);
			Number--;
			s = Words.GetWords ("Application");
			if (Number > 10)
			{
				s = s.Replace ("X" , 10 + string.Empty);
			}
			else
			{
				s = s.Replace ("X" , Number + string.Empty);
			}
			text.text = s;
		}
		if (!RemoveAdsClick)
		{
			if(!ResizeManager.IsMac)
			{
				AMEvents.Ad.Interstitial.ShowInterstitial ();
			}else
			{
				VideoBannerShow.PlayVideo();
			}
		}
		One.alpha = 0;
		Two.alpha = 1;
	}

	void OnClick ()
	{
		RemoveAdsClick = true;
		StopAllCoroutines ();
		One.alpha = 0;
		Two.alpha = 1;
	}
}
