/*
 * Keeps its object across scene loads and resets Time.timeScale to 1 whenever Escape is pressed.
 */
using UnityEngine;

public class Timescaele : MonoBehaviour {

	void Start () {
		DontDestroyOnLoad(gameObject);
	}

	void Update () {
		if(Input.GetKeyDown(KeyCode.Space)){

		}
		if(Input.GetKeyDown(KeyCode.Escape)){
			Time.timeScale=1;
		}
	}
}
