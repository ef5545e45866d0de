/*
 * Reports a chest purchase: Click starts a coroutine that fills the shared form with the player's
 * UID and the chest name, posts it to the API base plus url, and only logs an error.
 */
using UnityEngine;
using System.Collections;

public class ChestClickServer : MonoBehaviour
{
	public static ChestClickServer Instance;
	public WWWForm form;

	public string url = "/api/stat/chest_purchase";

	void Awake ()
	{
		Instance = this;

	}

	public void Click (string Name)
	{
		StartCoroutine(SaveOperate(Name));
	}

	IEnumerator SaveOperate (string Name)
	{
		CreateJson(Name);
		
		WWW download = new WWW( SelectAPI.url + url, form ); 

		yield return download; 
		
		if(!string.IsNullOrEmpty(download.error)) 
		{
			print( "Error downloading: " + download.error); 
		}
	}

	public void CreateJson (string Name)
	{
		form = new WWWForm();
		
		form.AddField( "UID" ,GameStats.GetUID()); 
		form.AddField( "NameChest" , Name); 
	}
}
