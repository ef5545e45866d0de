/*
 * Moves this object to a local position when MenuAgregator.LocalPositionEvent carries a matching
 * key, using the set delay, easing and duration.
 */
using UnityEngine;

public class TweenLocalPosition : MonoBehaviour
{
	public string key;
	public float delay;
	public bool IgnoreTimescale;
	public LeanTweenType LTT = LeanTweenType.easeOutBack;
	public float time = 0.5f;
	void Start ()
	{
		MenuAgregator.LocalPositionEvent += LocalPosition;
	}
	void OnDestroy()
	{
		MenuAgregator.LocalPositionEvent -= LocalPosition;
	}
	void LocalPosition (string Key, Vector3 localposition)
	{
		if (Key == key) {
			// Cancelling first lets a newer request replace a tween that is still running.
			LeanTween.cancel (gameObject);
			LeanTween.moveLocal (gameObject, localposition, time).setDelay (delay).setEase (LTT).setIgnoreTimeScale (IgnoreTimescale);
		}
	}
}
