using UnityEngine;
using System.Collections;
using WebUtils;
using System.Collections.Generic;

public class ParametrsParser : MonoBehaviour {
	public string url = "http://game-data.example/warlock/files/Parametrs.json";

	public const string JsonLink = "Parametrs";

	JSONObject inform;
	TextAsset json;
	string text;

	public static Dictionary<string,int> Parametrs = new Dictionary<string,int>();

	void Start() {
		DontDestroyOnLoad(gameObject);
		// Parsing starts 2 seconds after Start; reading Parametrs before then finds it empty.
		Invoke("delay",2f);
	}

	private void delay() {
		// The server is asked only when no cached copy is stored under JsonLink.
		if (PlayerPrefs.GetString(JsonLink,string.Empty) == string.Empty) {
			 JSoninServer();
		}
		else {
			JsonPrefs();
		}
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

	private void parseJson(){
		ParseParametrs();
	}

	/// <summary>
	/// Every value must be a numeric string, or int.Parse throws. Values are set by key, so a
	/// second parse in the same session overwrites the earlier ones.
	/// </summary>
	private void ParseParametrs(){
		for (int I = 0; I < inform.keys.Count; I++) {
			Parametrs[inform.keys[I]] = int.Parse(inform.GetField(inform.keys[I]).str);
		}
	}

	private IEnumerator URL()
	{
		WWW www = new WWW(url);
		yield return www;

		// Without an answer the bundled resource is used, and nothing is cached.
		if (!string.IsNullOrEmpty(www.error)) {
			print( "Error downloading: " + www.error );
			JSoninUnity();
			yield break;
		}
		text = www.text;
		inform = new JSONObject(text);
		parseJson();
		// Caches the downloaded text so later starts read it from PlayerPrefs.
		PlayerPrefs.SetString(JsonLink,text);
	}
}
