/*
 * Reads the screen size on start and calls Resize then and after every frame's updates; IsMac and
 * IsWindowsMobile both report false.
 */
using UnityEngine;

public class ResizeManager : MonoBehaviour {
	
	const int width  = 1920;
	const int height = 1080;
	
	// Use this for initialization
	void Start () {

		int _width = Screen.width;
		int _height = Screen.height;
		// For example 1920x1080 gives about 1.78, while 1024x768 gives about 1.33, below 1.5.
		float aspect = (float)_width/(float)_height;
		if (aspect < 1.5f){
			_height = 1440;
		}
		
		Resize();
	}
	
	public static bool IsWindowsMobile {
		get{return false;}
	}
	
	public static bool IsMac {
		get {
			return false;
		}
	}
	
	void Resize()
	{
		if (IsMac){
			
		}
	}
	
	void LateUpdate()
	{
		Resize();
	}
}
