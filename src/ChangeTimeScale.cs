/*
 * Sets Time.timeScale to the configured value on OnClick.
 */
using UnityEngine;

public class ChangeTimeScale : MonoBehaviour {
	public float timescale = 1.0f;
	
	void OnClick(){
		Time.timeScale = timescale; 
	}
}
