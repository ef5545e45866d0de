using UnityEngine;

/// <summary>
/// The "Loading" scene's script: it starts the top players download (TopPlayerClass), which moves
/// the bar and calls Load when it is done; Load goes on to scenename.
/// </summary>
public class Loading : MonoBehaviour {

	public static string scenename = "MainMenu";
	public static Loading instance;
	public UISlider SliderLoaded;

	void Awake () {
		instance = this;
	}

	void Start () {
		TopPlayerClass.instance.CallStart ();
	}

	public void Load () {
		Application.LoadLevel (scenename);
	}
}
