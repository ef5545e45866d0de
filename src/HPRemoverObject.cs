using UnityEngine;

/// <summary>
/// Has no behaviour of its own; both of its callbacks are empty.
/// </summary>
public class HPRemoverObject : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
