using UnityEngine;

public class BackScene : MonoBehaviour {
	/// <summary>
	/// Static and shared by every instance, so it must be set before a click. Once gone back,
	/// the screen returned to leads back to the main menu.
	/// </summary>
	public static string SceneName;

	void OnClick()
	{
		Application.LoadLevel (SceneName);
		SceneName = "MainMenu";
	}

}
