using UnityEngine;

/// <summary>
/// The "Loading" scene's script: it shows the loading bar and goes on to scenename once the
/// loading is done.
/// </summary>
public class Loading : MonoBehaviour {

	public static string scenename = "MainMenu";
	public static Loading instance;
	public UISlider SliderLoaded;

	void Awake () {
		instance = this;
	}

	void Start () {
		Load ();
	}

	public void Load () {
		Application.LoadLevel (scenename);
	}
}
