using UnityEngine;
using System.Collections;

/// <summary>
/// Whether the game's server answers, checked every few seconds while this object lives.
/// </summary>
public class InternetConnection : MonoBehaviour {
	public static bool internetState;
	public float period = 5f;

	IEnumerator Start () {
		while (true) {
			WWW check = new WWW (SelectAPI.url + "/api/v2_0/time");
			yield return check;
			internetState = string.IsNullOrEmpty (check.error);
			yield return new WaitForSeconds (period);
		}
	}
}
