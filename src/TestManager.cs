using UnityEngine;

/// <summary>
/// Holds two prefab references for the pool test scene.
/// </summary>
public class TestManager : MonoBehaviour {

	public GameObject prefab;
	public GameObject prefab2;
	 
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.Space)){
		}
		
		if (Input.GetKeyDown(KeyCode.Return)){
		}
	}
}
