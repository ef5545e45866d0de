using UnityEngine;

public class BackScene : MonoBehaviour {
	/// <summary>
	/// Static and shared by every instance, so it must be set before a click.
	/// </summary>
	public static string SceneName;

	void OnClick()
	{
		Application.LoadLevel (SceneName);
	}

}
