/*
 * Loads per-spell numbers into nine static dictionaries keyed by spell name. Start posts DeviceID,
 * InnerID and Version to SelectAPI.url + url, parses a successful reply and caches it in
 * PlayerPrefs under "Spells". On error it parses the cached copy instead, or the bundled "Spells"
 * resource when no cache exists.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using WebUtils;

public class SpellParser : MonoBehaviour {
	public string url = "/api/spells";
	
	public const string JsonLink = "Spells";

	JSONObject inform;
	TextAsset json;
	string text;

	public WWWForm form;

	public int Version = 1;

	/// <summary>
	/// These dictionaries are shared through the class and stay empty until a parse has run.
	/// </summary>
	public static Dictionary<string,int> Mana = new Dictionary<string,int>();
	public static Dictionary<string,int> Range = new Dictionary<string,int>();
	public static Dictionary<string,int> HP = new Dictionary<string,int>();
	public static Dictionary<string,int> Damage = new Dictionary<string,int>();
	public static Dictionary<string,int> Heal = new Dictionary<string,int>();
	public static Dictionary<string,int> PeriodicDamage = new Dictionary<string,int>();
	public static Dictionary<string,int> PeriodicHeal = new Dictionary<string,int>();
	public static Dictionary<string,int> BaseLevel = new Dictionary<string,int>();
	public static Dictionary<string,int> BaseCurrentCards = new Dictionary<string,int>();

	void Start() {
		// This runs straight away and always asks the server first; the cache is only a fallback.
		delay();
	}
	
	private void delay() {
		JSoninServer();
	}
	
	private void JsonPrefs() {
		text = PlayerPrefs.GetString(JsonLink,string.Empty);
		inform = new JSONObject(text);
		parseJson();
	}
	
	private void JSoninUnity(){
		json = Resources.Load(JsonLink) as TextAsset;
		text = json.text;
		inform = new JSONObject(text);
		parseJson();
	}	
	
	private void JSoninServer(){
		StartCoroutine(URL());
	}
	
	/// <summary>
	/// Each step walks every top-level key as a spell name and reads one field of that spell's
	/// object. A value that fails int.Parse throws and stops the steps after it.
	/// </summary>
	private void parseJson(){
		ParseMana();
		ParseRange();
		ParseHP();
		ParseDamage();
		ParseHeal();
		ParsePeriodicDamage();
		ParsePeriodicHeal();
		ParseBaseLevel();
		ParseBaseCurrentCards();
	}
	
	/// <summary>
	/// The static dictionaries are never cleared but are set by key, so a second SpellParser in the
	/// same session overwrites the earlier values.
	/// </summary>
	private void ParseMana() {
		for (int I = 0; I < inform.keys.Count; I++) {
			// The value is read from str, so it must be stored as a numeric string; for example,
			// "12" gives 12.
			Mana[inform.keys[I]] = int.Parse(inform.GetField(inform.keys[I]).GetField("Mana").str);
		}
	}
	private void ParseRange() {
		for (int I = 0; I < inform.keys.Count; I++) {
			Range[inform.keys[I]] = int.Parse(inform.GetField(inform.keys[I]).GetField("Range").str);
		}
	}
	private void ParseHP() {
		for (int I = 0; I < inform.keys.Count; I++) {
			HP[inform.keys[I]] = int.Parse(inform.GetField(inform.keys[I]).GetField("HP").str);
		}
	}
	private void ParseDamage() {
		for (int I = 0; I < inform.keys.Count; I++) {
			Damage[inform.keys[I]] = int.Parse(inform.GetField(inform.keys[I]).GetField("Damage").str);
		}
	}
	private void ParseHeal() {
		for (int I = 0; I < inform.keys.Count; I++) {
			Heal[inform.keys[I]] = int.Parse(inform.GetField(inform.keys[I]).GetField("Heal").str);
		}
	}
	private void ParsePeriodicDamage() {
		for (int I = 0; I < inform.keys.Count; I++) {
			// This field name contains a space, as does "Periodic Heal".
			PeriodicDamage[inform.keys[I]] = int.Parse(inform.GetField(inform.keys[I]).GetField("Periodic Damage").str);
		}
	}
	private void ParsePeriodicHeal() {
		for (int I = 0; I < inform.keys.Count; I++) {
			PeriodicHeal[inform.keys[I]] = int.Parse(inform.GetField(inform.keys[I]).GetField("Periodic Heal").str);
		}
	}
	private void ParseBaseLevel() {
		for (int I = 0; I < inform.keys.Count; I++) {
			BaseLevel[inform.keys[I]] = int.Parse(inform.GetField(inform.keys[I]).GetField("BaseLevel").str);
		}
	}
	private void ParseBaseCurrentCards() {
		for (int I = 0; I < inform.keys.Count; I++) {
			BaseCurrentCards[inform.keys[I]] = int.Parse(inform.GetField(inform.keys[I]).GetField("BaseCurrentCards").str);
		}
	}
	
	private IEnumerator URL()
	{
		form = new WWWForm();
		form.AddField("DeviceID",GameStats.GetDeviceID());
		form.AddField("InnerID",GameStats.Get_Inner_Id());
		form.AddField("Version", Version);
		
		// Passing a form makes this a POST request.
		WWW download = new WWW(SelectAPI.url + url,form);
		yield return download;
		
		if (!string.IsNullOrEmpty(download.error))
		{
			print( "Error downloading: " + download.error );
			// A cached reply from an earlier success takes precedence over the bundled resource.
			if (PlayerPrefs.GetString(JsonLink,string.Empty) == string.Empty) {
				JSoninUnity();
			}
			else {
				JsonPrefs();
			}
		}
		else
		{
			text = download.text;
			inform = new JSONObject(text);
			parseJson();
			// The reply is cached only after parseJson returns, so a reply that fails to parse is
			// never stored.
			PlayerPrefs.SetString(JsonLink,text);
		}
	}
}
