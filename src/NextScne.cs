using UnityEngine;

/// <summary>
/// Empty component: Start and Update both do nothing.
/// </summary>
public class NextScne : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
