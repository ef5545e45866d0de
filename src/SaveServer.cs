/*
 * Save starts the SaveOperate coroutine. It first rebuilds form from GameStats through CreateJson,
 * then posts it to SelectAPI.url followed by url and waits for the reply. On a transport error it
 * only prints the message. Otherwise it parses the reply as JSON and, if a UID field is present,
 * passes that field's string to GameStats.SetUID.
 */
using UnityEngine;
using System.Collections;
using WebUtils;

/// <summary>
/// Uploads the player's profile to the server, which keeps it for the top players, and stores
/// the UID that the server gives back.
/// </summary>
public class SaveServer : MonoBehaviour
{
	public static SaveServer Instance;
	public WWWForm form;

	public string url = "/api/v2_0/save";

	void Awake ()
	{
		// Only one copy survives scene loads: a later copy destroys its own object and returns
		// before it can replace Instance.
		if (Instance != null && Instance != this) {
			Destroy (gameObject);
			return;
		}
		Instance = this;
		DontDestroyOnLoad (gameObject);
	}

	public void Save ()
	{
		StartCoroutine(SaveOperate());
	}

	IEnumerator SaveOperate ()
	{
		CreateJson();

		WWW download = new WWW( SelectAPI.url + url, form );

		yield return download;

		if(!string.IsNullOrEmpty(download.error))
		{
			print( "Error downloading: " + download.error);
		}
		else
		{
			JSONObject answer = new JSONObject(download.text);
			if (answer.GetField("UID") != null) {
				GameStats.SetUID(answer.GetField("UID").str);
			}
		}
	}

	public void CreateJson ()
	{
		form = new WWWForm();

		form.AddField( "Name" ,GameStats.GetName());
		form.AddField( "DeviceID" ,GameStats.GetDeviceID());
		form.AddField( "UID" ,GameStats.GetUID());
		form.AddField( "Side" ,GameStats.GetSide());
		form.AddField( "Sex" ,GameStats.GetSex());
		form.AddField( "Level" ,GameStats.GetLevel());
		form.AddField( "Rating" ,GameStats.GetRating().ToString());
		form.AddField( "Experience" ,GameStats.GetExperience().ToString());
		form.AddField( "Win Battles" ,GameStats.GetWin().ToString());
		form.AddField( "Lose Battles" ,GameStats.GetLose().ToString());
		form.AddField( "Count Battles" ,GameStats.GetFight().ToString());
		form.AddField( "Silver" ,GameStats.GetSilver().ToString());
		form.AddField( "Gold" ,GameStats.GetGold().ToString());
		form.AddField( "Reload Mana" ,GameStats.GetReloadMana().ToString());

		// Both fields are JSON objects built by hand, keyed by spell name in PossibleMagic.Magic
		// order. For example, spells A and B at levels 2 and 0 give {"A":2,"B":0}.
		string spellLevel = "{";
		string spellCards = "{";
		for (int i = 0; i < PossibleMagic.Magic.Length; i++) {
			string comma = i == 0 ? "" : ",";
			spellLevel += comma + "\"" + PossibleMagic.Magic[i] + "\":" + GameStats.GetSpell_Level(PossibleMagic.Magic[i]);
			spellCards += comma + "\"" + PossibleMagic.Magic[i] + "\":" + GameStats.GetSpell_Card(PossibleMagic.Magic[i]);
		}
		form.AddField( "Spell Level" ,spellLevel + "}");
		form.AddField( "Spell Cards" ,spellCards + "}");
	}
}
