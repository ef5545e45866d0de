using UnityEngine;

/// <summary>
/// Empty component: Start does nothing, so attaching it has no effect.
/// </summary>
public class OldRecords : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
}
