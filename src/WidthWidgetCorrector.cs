/*
 * Each time it is enabled, sets the UIWidget width to square (1070) for aspects below 1.5, e.g.
 * 4:3, and otherwise to rect (1266).
 */
using UnityEngine;

public class WidthWidgetCorrector : MonoBehaviour {

	public int rect = 1266;
	public int square = 1070;
	void OnEnable () {
		
		int _width = Screen.width;
		int _height = Screen.height;
		float aspect = (float)_width/(float)_height;
		if (aspect < 1.5f){
			gameObject.GetComponent<UIWidget>().width = square;
		} else {
			gameObject.GetComponent<UIWidget>().width = rect;
		}
	}
}
