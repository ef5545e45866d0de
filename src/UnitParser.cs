/*
 * Loads unit stats into static tables shared by the rest of the game. Start posts the device id,
 * inner id and Version to the units endpoint. A good answer is parsed and cached in PlayerPrefs
 * under "Units"; an error falls back to that cache, or to the "Units" text asset in Resources when
 * the cache is empty. Every source is parsed into the shared field inform, which parseJson and its
 * seven Parse methods then read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UnitParser : MonoBehaviour
{
	// Unity does not support placegolders for url
	// you have to either generate it on server or save them in player prefs or as you wish
	public string url = "/api/units";

	public const string JsonLink = "Units";

	/// <summary>
	/// These are static, so they outlive scenes. Each value is set by key, so a table filled again
	/// in the same process takes the new values.
	/// </summary>
	public static Dictionary<string,int> HP =  new Dictionary<string, int> ();
	public static Dictionary<string,int> Damage =  new Dictionary<string, int> ();
	public static Dictionary<string,int> Heal =  new Dictionary<string, int> ();
	public static Dictionary<string,int> PeriodicDamage =  new Dictionary<string, int> ();
	public static Dictionary<string,int> PeriodicHeal =  new Dictionary<string, int> ();
	public static Dictionary<string,int> CallRate =  new Dictionary<string, int> ();
	public static Dictionary<string,float> ReloadAttack = new Dictionary<string, float> ();


	WebUtils.JSONObject inform;
	TextAsset json;
	string text;
	public WWWForm form;
	public int Version = 1;
	void Start ()
	{
		delay ();
	}
	void delay ()
	{
			JSoninServer ();
	}
	void JsonPrefs ()
	{
		text = PlayerPrefs.GetString (JsonLink, string.Empty);
		inform = new WebUtils.JSONObject (text, false);
		parseJson ();
	}
	void JSoninUnity ()
	{
		json = Resources.Load(JsonLink) as TextAsset;
		text = json.text;
		inform = new WebUtils.JSONObject (text, false);
		parseJson ();
	}
	void JSoninServer ()
	{
		StartCoroutine (URL ());
	}
	/// <summary>
	/// Each top-level key is a unit name whose object holds the stats as strings, e.g.
	/// {"Archer":{"HP":"120",...}} gives HP["Archer"] = 120; a non-numeric value throws and leaves
	/// the later tables unfilled.
	/// </summary>
	void parseJson ()
	{
		ParseHP ();
		ParseDamage ();
		ParseHeal ();
		ParsePeriodicDamage ();
		ParsePeriodicHeal ();
		ParseCallRate ();
		ParseReloadAttack ();
	}
	void ParseHP()
	{
		for (int i = 0; i<inform.keys.Count; i++) {
			HP[inform.keys[i]] = int.Parse(inform.GetField(inform.keys[i]).GetField("HP").str);
		}
	}
	void ParseDamage()
	{
		for (int i = 0; i<inform.keys.Count; i++) {
			Damage[inform.keys[i]] = int.Parse(inform.GetField(inform.keys[i]).GetField("Damage").str);
		}
	}
	void ParseHeal()
	{
		for (int i = 0; i<inform.keys.Count; i++) {
			Heal[inform.keys[i]] = int.Parse(inform.GetField(inform.keys[i]).GetField("Heal").str);
		}
	}
	void ParsePeriodicDamage()
	{
		for (int i = 0; i<inform.keys.Count; i++) {
			PeriodicDamage[inform.keys[i]] = int.Parse(inform.GetField(inform.keys[i]).GetField("Periodic Damage").str);
		}
	}
	void ParsePeriodicHeal()
	{
		for (int i = 0; i<inform.keys.Count; i++) {
			PeriodicHeal[inform.keys[i]] = int.Parse(inform.GetField(inform.keys[i]).GetField("Periodic Heal").str);
		}
	}
	void ParseCallRate()
	{
		for (int i = 0; i<inform.keys.Count; i++) {
			CallRate[inform.keys[i]] = int.Parse(inform.GetField(inform.keys[i]).GetField("Call Rate").str);
		}
	}
	void ParseReloadAttack()
	{
		for (int i = 0; i<inform.keys.Count; i++) {
			// Invariant culture makes "1.5" parse the same on devices whose locale uses a comma as
			// the decimal separator.
			ReloadAttack[inform.keys[i]] = float.Parse(inform.GetField(inform.keys[i]).GetField("Reload Attack").str, System.Globalization.CultureInfo.InvariantCulture);
		}
	}
	IEnumerator URL ()
	{
		form = new WWWForm ();
		form.AddField ("DeviceID", GameStats.GetDeviceID());
		form.AddField ("InnerID", GameStats.Get_Inner_Id ());
		form.AddField ("Version", Version);
		WWW download = new WWW (SelectAPI.url + url, form);
		yield return download;
		if (!string.IsNullOrEmpty(download.error)){
			print("Error downloading: " + download.error);
			if (PlayerPrefs.GetString (JsonLink, string.Empty) == string.Empty) {
				JSoninUnity ();		
			} else {
				JsonPrefs ();
			}
		}
		else{
			text = download.text;
			inform = new WebUtils.JSONObject (text, false);
			parseJson ();
			// The cache is written only after parsing succeeds, so an answer that throws is not
			// kept.
			PlayerPrefs.SetString (JsonLink, text);
		}
	}
}
