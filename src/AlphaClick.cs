/*
 * Empty behaviour: both Unity callbacks have no body, so attaching it has no effect.
 */
using UnityEngine;

public class AlphaClick : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}
}
