/*
 * Shows the "ApplyScore" menu element until a click sets the session-wide Req flag, or the saved
 * "Req" preference for the value "True", and reports the clicked value to GameStats.
 */
using UnityEngine;

public class ApplyScore : MonoBehaviour {
	public static bool Req = false;
	public string value = "True";
	// Use this for initialization
	void Start () {
		if (!Req)
		{
			if (PlayerPrefs.GetInt ("Req" , 0) == 0)
			{
				MenuAgregator.LocalPosition ("ApplyScore" , Vector3.zero);
				MenuAgregator.LocalScale ("ApplyScore");
			}
			else
			{
				MenuAgregator.LocalPosition ("ApplyScore" , Vector3.up * 3000);
			}
		}else{
			MenuAgregator.LocalPosition ("ApplyScore" , Vector3.up * 3000);
		}

	}
	void OnClick ()
	{
		GameStats.SetApplyScore (value);
		Req = true;
		if (value == "True")
		{
			PlayerPrefs.SetInt ("Req" , 1);
		}
		// Saving to the server is skipped when no SaveServer instance exists.
		if (SaveServer.Instance)
		{
			SaveServer.Instance.Save ();
		}
		MenuAgregator.LocalPosition ("ApplyScore" , Vector3.up * 3000);
	}
}
