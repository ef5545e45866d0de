/*
 * Places this object once at start in one of two mirrored poses, chosen by the stored side.
 */
using UnityEngine;

public class BotCameraStartPosition : MonoBehaviour {
	
	void Start() {
		// Any side other than exactly "Light" gets the negated z and pitch.
		if(GameStats.GetSide() == "Light") {
			transform.position = new Vector3(
				0, 
				40, 
				80);
			transform.rotation = Quaternion.Euler(
				new Vector3(
				-60, 
				0, 
				0));
		} else {
			transform.position = new Vector3(
				0, 
				40, 
				-80);
			transform.rotation = Quaternion.Euler(
				new Vector3(
					60, 
					0, 
					0));
		}
	}
}
