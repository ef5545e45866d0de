/*
 * Shows the video banner with sound when PlayVideo runs, unless the player has paid, at most once
 * per 60-second countdown, and hides it on StopVideo.
 */
using UnityEngine;
using System.Collections;

public class VideoBannerShow : MonoBehaviour {

	public UITexture UIT;

	public AudioSource AS;

	public int second;

	/// <summary>
	/// Static and true at first, so the first play can show before any countdown, and all instances
	/// share one cooldown.
	/// </summary>
	public static bool BannerAvailable = true;

	public delegate void VideoBanner();

	/// <summary>
	/// The empty delegates let PlayVideo and StopVideo fire with no subscribers.
	/// </summary>
	public static event VideoBanner PlayEvent = delegate{};
	public static event VideoBanner StopEvent = delegate{};

	public string url = "https://itunes.apple.com/us/app/idYOUR_APP_ID";

	void Start () 
	{
		UIT.alpha = 0;

		second = 0;

		StartCoroutine (timer ());

		PlayEvent += Play;
		StopEvent += Stop;
	}

	IEnumerator timer()
	{
		// One tick per second: from 0, the banner is available again after about 60 seconds.
		while (second < 60) {
			yield return new WaitForSeconds (1);
			second++;
		}

		BannerAvailable = true;
	}

	public static void PlayVideo()
	{
		PlayEvent ();
	}

	public static void StopVideo()
	{
		StopEvent ();
	}

	void OnDestroy()
	{
		PlayEvent -= Play;
		StopEvent -= Stop;
	}

	void Play()
	{
		if (PlayerPrefs.GetInt ("Paid", 0) == 0 && BannerAvailable) {
			BannerAvailable = false;
			UIT.alpha = 1;
			AS.Play ();
		
		}
	}

	void Stop()
	{
		UIT.alpha = 0;
		AS.Stop ();
		second = 0;
		// Stopping the old countdown first keeps one timer running from zero.
		StopAllCoroutines ();
		StartCoroutine (timer ());
	}

	void OnClick()
	{
		Application.OpenURL (url);
	}
}
