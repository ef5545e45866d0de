/*
 * Any collider entering the trigger activates Active and deactivates NotActive; a repeated entry
 * repeats the same switch.
 */
using UnityEngine;

public class TriggerMeteor : MonoBehaviour {

	public GameObject Active = null;
	public GameObject NotActive = null;
	void OnTriggerEnter (Collider Coll) {
		Active.SetActive (true);
		NotActive.SetActive (false);
	}
}
