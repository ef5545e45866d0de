using UnityEngine;
using System.Collections.Generic;
using WebUtils;

/// <summary>
/// Texts from the Words resource, read once on first use; a missing key returns the key itself.
/// </summary>
public static class Words {
	static Dictionary<string,string> words;

	public static string GetWords(string key) {
		if (words == null) Load();
		string text;
		return words.TryGetValue(key, out text) ? text : key;
	}

	static void Load() {
		words = new Dictionary<string,string>();
		TextAsset json = Resources.Load("Words") as TextAsset;
		if (json == null) return;
		JSONObject inform = new JSONObject(json.text);
		if (inform.keys == null) return;
		for (int i = 0; i < inform.keys.Count; i++) {
			string text = inform.GetField(inform.keys[i]).str;
			if (text != null) words[inform.keys[i]] = text;
		}
	}
}
