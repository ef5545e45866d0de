/*
 * The static Check flag survives scene loads, so only instances started before any click set
 * LoadingScene true.
 */
using UnityEngine;

public class CheckTopPlayers : MonoBehaviour 
{
	public OpenScene OS;
	public static bool Check = false;
	void Start ()
	{
		OS = gameObject.GetComponent<OpenScene>();

		if(!Check)
				{
			OS.LoadingScene = true;
				}
				else
				{
					OS.LoadingScene = false;
				}
	}
	void OnClick ()
	{
		Check = true;
	}
}
