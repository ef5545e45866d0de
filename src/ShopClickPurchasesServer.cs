/*
 * Sends a store-item click to the statistics API. Click starts a coroutine that rebuilds the
 * shared form with the player's UID and item name and posts it to SelectAPI.url plus the path. A
 * failure is only printed. Instance points to whichever copy ran Awake last.
 */
using UnityEngine;
using System.Collections;

public class ShopClickPurchasesServer : MonoBehaviour {

	public static ShopClickPurchasesServer Instance = null;
	
	public WWWForm form = null;
	
	public string url = "/api/stat/store_item_clicked";
	
	// Use this for initialization
	void Awake() {
		Instance = this;
	}
	
	public void Click (string Name) {
		StartCoroutine (SaveOperate (Name));
	}

	IEnumerator SaveOperate (string Name) {
		CreateJson (Name);
		// The form is rebuilt and handed to WWW in the same step, so a later click cannot swap it
		// before this request is sent.
		WWW download = new WWW(SelectAPI.url+url, form );
		yield return download;
		if (!string.IsNullOrEmpty(download.error)) { 
			print( "Error downloading: " + download.error); 
		}
	}
	
	public void CreateJson(string Name){
		form = new WWWForm();
		form.AddField("UID", GameStats.GetUID());
		form.AddField("NamePurchase", Name);
	}
}
