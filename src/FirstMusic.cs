/*
 * The static first flag gives MusicManager start set to true only for the first instance to wake.
 */
using UnityEngine;

public class FirstMusic : MonoBehaviour {

	public MusicManager MM;
	public static bool first = true;
	void Awake ()
	{
		MM = gameObject.GetComponent<MusicManager>();
		if(first)
		{
			first = false;
			MM.start = true;
		}
		else MM.start = false;
	}
}
