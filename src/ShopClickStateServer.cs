/*
 * Reports a store purchase with the UID, item name and a state string. Click starts a coroutine
 * that rebuilds the shared form and posts it to SelectAPI.url plus the path. Failures are only
 * printed. SelectAPI must have run Awake first so that url is set.
 */
using UnityEngine;
using System.Collections;

public class ShopClickStateServer : MonoBehaviour {

	public static ShopClickStateServer Instance = null;
	
	public WWWForm form = null;
	
	public string url = "/api/stat/store_item_purchase";
	
	// Use this for initialization
	void Awake() {
		Instance = this;
	}
	
	public void Click (string Name, string State) {
		StartCoroutine (SaveOperate (Name, State));
	}

	IEnumerator SaveOperate (string Name, string State) {
		CreateJson (Name, State);
		WWW download = new WWW(SelectAPI.url+url, form );
		yield return download;
		if (!string.IsNullOrEmpty(download.error)) { 
			print( "Error downloading: " + download.error); 
		}
	}
	
	/// <summary>
	/// Each call replaces form with a fresh one, so fields from an earlier purchase are never
	/// carried over.
	/// </summary>
	public void CreateJson(string Name, string State){
		form = new WWWForm();
		form.AddField("UID", GameStats.GetUID());
		form.AddField("NamePurchase", Name);
		form.AddField("State", State);
	}
}
