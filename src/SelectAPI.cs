/*
 * In Awake, stores the chosen base server address in the static url that the shop statistics
 * senders put before their paths.
 */
using UnityEngine;

public class SelectAPI : MonoBehaviour {

	public static string url = null;
	public bool Test = false;
	public string TestURL = "192.168.250.27:8080";
	public string URL = "game-api.example";
	
	void Awake () {
		if (Test){
			url = TestURL;
		} else {
			url = URL;
		}
	}
}
