/*
 * Pulses the object on each UpgradeEffectEvent: it scales up to NewScale over Time seconds, then
 * back to one after a delay of Time.
 */
using UnityEngine;

public class Scaller : MonoBehaviour {
	public float NewScale = 1.1f;
	public float Time = 0.1f;
	// Use this for initialization
	void Start () {
		MenuAgregator.UpgradeEffectEvent += new MenuAgregator.UpgradeEffectDelegate(Upgrade);
	}

	private void OnDestroy() {
		MenuAgregator.UpgradeEffectEvent -= new MenuAgregator.UpgradeEffectDelegate(Upgrade);
	}

	private void Upgrade() {
		// Cancelling first stops pulses from overlapping when events arrive quickly.
		LeanTween.cancel(gameObject);
		LeanTween.scale(gameObject, Vector3.one * NewScale, Time);
		LeanTween.scale(gameObject, Vector3.one, Time).setDelay(Time);
	}

}
