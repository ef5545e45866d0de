/*
 * On click, shows an interstitial ad, or a video banner when ResizeManager.IsMac is set.
 */
using UnityEngine;

public class BannerShowOnCancel : MonoBehaviour {
	void OnClick()
	{
		if(!ResizeManager.IsMac)
		{
			AMEvents.Ad.Interstitial.ShowInterstitial();
		}else{
			VideoBannerShow.PlayVideo();
		}
	}
}
