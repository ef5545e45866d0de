using UnityEngine;

public class ApplicationName : MonoBehaviour {
	public static string Name;

	// Use this for initialization
	void Start () {
		// Set only in Start, so it stays null until the first Start runs.
		Name = Application.loadedLevelName;
	}
}
