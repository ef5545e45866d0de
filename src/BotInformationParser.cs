/*
 * Loads bot data as JSON, copies every top-level entry into static dictionaries keyed by that
 * entry's key, and then has BP build the bots from them. Start begins a download from url. On a
 * download error it uses the text cached in PlayerPrefs under JsonLink, or the Resources text
 * asset of the same name when that cache is empty. Each of the three paths assigns inform, runs
 * parseJson and calls BP.ParserInform, and only then sets NewParser, so BotParser reads
 * dictionaries that were filled from the same inform.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using WebUtils;

public class BotInformationParser : MonoBehaviour
{
    public string url = "http://game-data.example/files/BotInformation.json";

    public const string JsonLink = "BotInformation";
    /// <summary>
    /// Root of the last parsed text. Each value is a list read by position: 0 nickname, 1 level, 2
    /// rating, 3 sex, 4 side, 5 to 23 spell keys and 24 frequency, so every entry needs at least 25
    /// items.
    /// </summary>
    public static JSONObject inform;

    TextAsset json;
    string text;

    public BotParser BP;

    #region All informations

    /// <summary>
    /// These dictionaries are static and are set by key, so a second parse in the same session
    /// overwrites the earlier values.
    /// </summary>
    public static Dictionary<string, string> NickName = new Dictionary<string, string> { };
    public static Dictionary<string, int> Level = new Dictionary<string, int> { };
    public static Dictionary<string, int> Rating = new Dictionary<string, int> { };
    public static Dictionary<string, string> Sex = new Dictionary<string, string> { };
    public static Dictionary<string, string> Side = new Dictionary<string, string> { };
    public static Dictionary<string, List<int>> SpellKeys = new Dictionary<string, List<int>> { };
    public static Dictionary<string, float> Frequency = new Dictionary<string, float> { };

    #endregion

    /// <summary>
    /// Set true after the bots are built, and nothing here sets it back to false.
    /// </summary>
    public static bool NewParser = false;

    void Start()
    {
        delay();
    }

    void delay()
    {
        JSoninServer();
    }

    void JsonPrefs()
    {
        // This path runs only with a non-empty cache, because URL checks the same key before
        // choosing it.
        text = PlayerPrefs.GetString(JsonLink, string.Empty);
        inform = new JSONObject(text);
        parseJson();
        BP.ParserInform();
        NewParser = true;
    }
    void JSoninUnity()
    {
        json = Resources.Load(JsonLink) as TextAsset;
        text = json.text;
        inform = new JSONObject(text);
        parseJson();
        
        BP.ParserInform();
        NewParser = true;
    }



    void JSoninServer()
    {
        StartCoroutine(URL());
        
    }
    void parseJson()
    {
        ParseNickName();
        ParseLevel();
        ParseRating();
        ParseSex();
        ParseSide();
        ParseSpells();
        ParseFrequency();
    }
    void ParseNickName()
    {
        for (int i = 0; i < inform.keys.Count; i++)
        {
            NickName[inform.keys[i]] = inform.GetField(inform.keys[i]).list[0].str;
        }
    }

    void ParseLevel()
    {
        for (int i = 0; i < inform.keys.Count; i++)
        {
            Level[inform.keys[i]] = int.Parse(inform.GetField(inform.keys[i]).list[1].str);
        }
    }

    void ParseRating()
    {
        for (int i = 0; i < inform.keys.Count; i++)
        {
            Rating[inform.keys[i]] = int.Parse(inform.GetField(inform.keys[i]).list[2].str);
        }
    }

    void ParseSex()
    {
        for (int i = 0; i < inform.keys.Count; i++)
        {
            Sex[inform.keys[i]] = inform.GetField(inform.keys[i]).list[3].str;
        }
    }

    void ParseSide()
    {
        for (int i = 0; i < inform.keys.Count; i++)
        {
            Side[inform.keys[i]] = inform.GetField(inform.keys[i]).list[4].str;
        }
    }

    void ParseSpells()
    {
        for (int i = 0; i < inform.keys.Count; i++)
        {
            // Indexes 5 to 23 give 19 spell keys. Index 5 replaces any list from an earlier parse
            // with a new one and later indexes append, so "4" and "2" at indexes 5 and 6 start the
            // list as [4, 2].
            for (int j = 5; j < 24; j++)
            {
                if (j > 5)
                {
                    SpellKeys[inform.keys[i]].Add(int.Parse(inform.GetField(inform.keys[i]).list[j].str));
                }
                else
                {
                    SpellKeys[inform.keys[i]] = new List<int> { int.Parse(inform.GetField(inform.keys[i]).list[j].str) };
                }
            }
        }
    }

    void ParseFrequency()
    {
        for (int i = 0; i < inform.keys.Count; i++)
        {
            // Invariant culture makes "0.5" parse with a dot as the decimal separator whatever the
            // device locale.
            Frequency[inform.keys[i]] = float.Parse(inform.GetField(inform.keys[i]).list[24].str, System.Globalization.CultureInfo.InvariantCulture);
        }
    }

    IEnumerator URL()
    {
        WWW www = new WWW(url);
        // Suspends the coroutine until the request finishes, with or without an error.
        yield return www;
        if (!string.IsNullOrEmpty(www.error))
        {
            if (PlayerPrefs.GetString(JsonLink, string.Empty) == string.Empty) JSoninUnity();
            else JsonPrefs();
        }
        else
        {
            text = www.text;
            inform = new JSONObject(text);
            parseJson();
            // The cache is written only after parseJson returns, so text that throws while parsing
            // is not stored.
            PlayerPrefs.SetString(JsonLink, text);

            BP.ParserInform();
            NewParser = true;
        }
    }
}
