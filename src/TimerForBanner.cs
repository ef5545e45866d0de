/*
 * Start and Update have empty bodies, so it does nothing.
 */
using UnityEngine;

public class TimerForBanner : MonoBehaviour {

	void Start () {
	}

	void Update () {
	
	}
}
