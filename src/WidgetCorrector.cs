/*
 * Each time it is enabled, scales the widget to square (0.85) when width/height is below 1.5, e.g.
 * 4:3, and otherwise to rect (1).
 */
using UnityEngine;

public class WidgetCorrector : MonoBehaviour {

	public float rect = 1f;
	public float square = 0.85f;

	void OnEnable () {
		
		int _width = Screen.width;
		int _height = Screen.height;
		float aspect = (float)_width/(float)_height;
		if (aspect < 1.5f){
			transform.localScale = Vector3.one*square;
		} else {
			transform.localScale = Vector3.one*rect;
		}
	}
}
