/*
 * Posts a store visit with only the player's UID to SelectAPI.url plus the path. Instance is set
 * in Awake and the last one wins. An error is printed and not retried.
 */
using UnityEngine;
using System.Collections;

public class ShopClickServer : MonoBehaviour {

	public static ShopClickServer Instance = null;
	
	public WWWForm form = null;
	
	public string url = "/api/stat/store_visit";
	
	// Use this for initialization
	void Awake() {
		Instance = this;
	}
	
	public void Click () {
		StartCoroutine (SaveOperate ());
	}

	IEnumerator SaveOperate () {
		CreateJson ();
		// Passing the form makes WWW send a POST request, and the coroutine resumes when the
		// request finishes.
		WWW download = new WWW(SelectAPI.url+url, form );
		yield return download;
		if (!string.IsNullOrEmpty(download.error)) { 
			print( "Error downloading: " + download.error); 
		}
	}
	
	public void CreateJson(){
		form = new WWWForm();
		form.AddField("UID", GameStats.GetUID());
	}
}
