/*
 * Disables the button and runs a five-second countdown on the label each time VideoBannerShow
 * raises PlayEvent, then clears the label and enables the button; clicking stops the video.
 */
using UnityEngine;
using System.Collections;

public class CrossVideoBannerButton : MonoBehaviour {

	public UILabel Label;
	public UIButton Button;
	private int second = 0;
	private int timer = 5;
	// Use this for initialization
	void Start () {
		Button.isEnabled = false;
		second = 0;
		timer = 5;
		VideoBannerShow.PlayEvent += Play;
	}
	
	void OnDestroy() {
		VideoBannerShow.PlayEvent -= Play;
	}
	
	void Play () {
		Button.isEnabled = false;
		second = 0;
		timer = 5;
		// Cancels any countdown still running, so a replay restarts at 5 instead of two loops both
		// decrementing timer.
		StopAllCoroutines ();
		StartCoroutine (Playing());
	}
	
	IEnumerator Playing () {
		// With second fixed at 0, the label shows 5, 4, 3, 2, 1 one second apart, and the loop
		// exits once timer reaches 0.
		while (timer > second){
			Label.text = timer.ToString();
			yield return new WaitForSeconds(1);
			timer--;
		}
		Label.text = string.Empty;
		Button.isEnabled = true;
	}
	
	void OnClick () {
		VideoBannerShow.StopVideo();
	}
}
