/*
 * Reports the loaded scene's name to Analytics once, at start.
 */
using UnityEngine;

public class StartSceneAnalytics : MonoBehaviour {

	void Start () {
		Analytics.Scene (Application.loadedLevelName);
	}
}
