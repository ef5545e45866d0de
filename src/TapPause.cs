/*
 * Each frame, pressing Space sets the global Time.timeScale to the inspector value Timescale,
 * which defaults to 1.
 */
using UnityEngine;

public class TapPause : MonoBehaviour {

	public float Timescale=1;
	
	void Start () {
	
	}

	void Update () {
		if(Input.GetKeyDown(KeyCode.Space)){		                         
			Time.timeScale=Timescale;
		}
		if(Input.GetKeyDown(KeyCode.Backspace)){
		}
	}
}
