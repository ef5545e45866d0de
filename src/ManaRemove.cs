/*
 * A component with empty Start and Update hooks and no state.
 */
using UnityEngine;

public class ManaRemove : MonoBehaviour {

	void Start () {
	
	}

	void Update () {
	
	}
}
