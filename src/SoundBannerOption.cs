/*
 * Mutes the banner's audio when the BannerSound pref is 1; Play applies the pref to the
 * AudioSource and the icon.
 */
using UnityEngine;

public class SoundBannerOption : MonoBehaviour {

	public AudioSource AS;
	public UI2DSprite UI2D;
	public Sprite SoundMute_on;
	public Sprite SoundMute_off;

	void Start () {
		// Each start resets the pref to unmuted, so earlier choices are not kept.
		PlayerPrefs.SetInt ("BannerSound", 0);
		// The saved state is applied whenever VideoBannerShow raises PlayEvent.
		VideoBannerShow.PlayEvent += Play;
	}

	void OnDestroy()
	{
		VideoBannerShow.PlayEvent -= Play;
	}

	void Play()
	{
		AS.mute = PlayerPrefs.GetInt ("BannerSound", 0) == 1 ? true : false;

		UI2D.sprite2D = PlayerPrefs.GetInt ("BannerSound", 0) == 1 ? SoundMute_off : SoundMute_on;
	}

	void OnClick()
	{
		if (PlayerPrefs.GetInt ("BannerSound", 0) == 1) {
			PlayerPrefs.SetInt ("BannerSound", 0);
		} else {
			PlayerPrefs.SetInt ("BannerSound", 1);
		}

		// Applies the toggled state at once.
		Play ();
	}
}
