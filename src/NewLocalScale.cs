/*
 * Replays a scale tween on this object whenever the hub's scale event names its key, subscribing
 * in Start and unsubscribing in OnDestroy.
 */
using UnityEngine;

public class NewLocalScale : MonoBehaviour
{
	public string key;
	public Vector3 Startscale = new Vector3 (0, 0, 0);
	public Vector3 Finishscale = new Vector3 (1, 1, 1);
	public LeanTweenType LTT = LeanTweenType.easeOutBack;
    public float time = 0.5f;
    public float delay = 0;
    public bool IgnoreTimescale;

    void Start()
	{
		MenuAgregator.LocalScaleEvent += LocalScale;
	}

	void OnDestroy()
	{
		MenuAgregator.LocalScaleEvent -= LocalScale;
	}
	void LocalScale (string Key)
	{
		if (Key == key) 
		{
            // Cancelling first stops an unfinished tween from fighting the new one, and snapping
            // to Startscale makes every replay begin from the same size.
            LeanTween.cancel(gameObject);
            gameObject.transform.localScale = Startscale;
            LeanTween.scale(gameObject, Finishscale, time).setDelay(delay).setEase(LTT).setIgnoreTimeScale(IgnoreTimescale);
		}
	}
}
