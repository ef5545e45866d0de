/*
 * Downloads six rating-bracket leaderboards one after another and copies each player's fields into
 * TopPlayersStats slots, while a second coroutine moves a loading bar. CallStart starts URL, which
 * picks the local player's league from GameStats.GetRating() and then awaits Form for league
 * indices 0 to 5 in turn. Each Form posts a UID, a players value and a rating range, then hands
 * the parsed reply to SaveAll through the shared inform field. SaveAll sorts the reply's top and
 * main keys numerically, rebuilds that league's static key lists and places map, and writes
 * entries into slots starting at League * 8. After the loop URL sets loaded when a Loading
 * instance exists, which lets LoadingEn end, and passes the chosen league to MenuAgregator; a
 * request that returns an error sends the game back to the main menu and stops every coroutine on
 * this component.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

/// <summary>
/// Sits on a scene object, but the leaderboard keys are held in static containers, so every
/// instance and every caller shares one copy of each league's lists.
/// </summary>
public class TopPlayerClass : MonoBehaviour
{
    /// <summary>
    /// Path appended to SelectAPI.url for every league request. Because it is a public serialized
    /// field, a value set in the Inspector replaces this initializer.
    /// </summary>
    public string url = "/api/v2_0/top_players";
    public const string JsonLink = "TopPlayers";

    private TextAsset json;
    /// <summary>
    /// Raw body of the latest successful response, overwritten by each one just before it is parsed
    /// into inform.
    /// </summary>
    private string text;
    /// <summary>
    /// Assigned in Awake and not cleared here.
    /// </summary>
    public static TopPlayerClass instance;
    /// <summary>
    /// Parsed reply of the request that just finished. Form assigns it and calls SaveAll right
    /// away, and URL awaits each Form before starting the next, so within one URL run SaveAll reads
    /// the reply for the league index it is given.
    /// </summary>
    private WebUtils.JSONObject inform;
 

    /// <summary>
    /// Timeout in seconds for one league request, compared in Form against summed Time.deltaTime.
    /// NonSerialized keeps it out of the Inspector, so the initializer of 10 is what is used unless
    /// code assigns another value.
    /// </summary>
    [NonSerialized]
    public float maxLoadTime = 10f;
    /// <summary>
    /// Rebuilt at the start of every Form call and read only by the request being made.
    /// </summary>
    public WWWForm form;

    /// <summary>
    /// Bounds sent as StartRating and EndRating. Form sets both for league indices 0 to 5, so the
    /// initial 0 and 80000 would only be sent if Form got another index before any of those.
    /// </summary>
    private int StartRating;
    private int EndRating = 80000;


    /// <summary>
    /// Place maps and key lists for league 0: places maps a list position to the player key, list
    /// holds the top keys followed by the main keys, topKeys holds the sorted top keys and mainKeys
    /// the sorted main keys. Leagues 1 to 5 use the sets with suffixes 2 to 6 in the same way.
    /// </summary>
    public static Dictionary<int,string> places = new Dictionary<int, string>();
    public static List<string> list = new List<string>();
    public static List<string> topKeys = new List<string>();
    public static List<string> mainKeys = new List<string>();


    /// <summary>
    /// League 1 set: SaveAll(1) refills these and writes its players to stats slots from 8 upward.
    /// </summary>
    public static Dictionary<int,string> places2 = new Dictionary<int, string>();
    public static List<string> list2 = new List<string>();
    public static List<string> topKeys2 = new List<string>();
    public static List<string> mainKeys2 = new List<string>();


    /// <summary>
    /// League 2 set, refilled by SaveAll(2); its players go to slots from 16 upward.
    /// </summary>
    public static Dictionary<int, string> places3 = new Dictionary<int, string>();
    public static List<string> list3 = new List<string>();
    public static List<string> topKeys3 = new List<string>();
    public static List<string> mainKeys3 = new List<string>();


    /// <summary>
    /// League 3 set, refilled by SaveAll(3); its players go to slots from 24 upward.
    /// </summary>
    public static Dictionary<int, string> places4 = new Dictionary<int, string>();
    public static List<string> list4 = new List<string>();
    public static List<string> topKeys4 = new List<string>();
    public static List<string> mainKeys4 = new List<string>();

    /// <summary>
    /// League 4 set, refilled by SaveAll(4); its players go to slots from 32 upward.
    /// </summary>
    public static Dictionary<int, string> places5 = new Dictionary<int, string>();
    public static List<string> list5 = new List<string>();
    public static List<string> topKeys5 = new List<string>();
    public static List<string> mainKeys5 = new List<string>();

    /// <summary>
    /// League 5 set, refilled by SaveAll(5); its players go to slots from 40 upward.
    /// </summary>
    public static Dictionary<int, string> places6 = new Dictionary<int, string>();
    public static List<string> list6 = new List<string>();
    public static List<string> topKeys6 = new List<string>();
    public static List<string> mainKeys6 = new List<string>();

    /// <summary>
    /// Set by URL after all six requests; LoadingEn keeps looping until this is true and the bar
    /// has reached 0.5. Nothing in this class sets it back to false, so a later CallStart finds it
    /// already true.
    /// </summary>
    private bool loaded;

    /// <summary>
    /// Registers this component as the shared instance; an Awake on another copy replaces it.
    /// </summary>
    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Entry point: starts the download chain and the loading-bar animation as two coroutines that
    /// run side by side on this component. Both end together if Form meets a download error,
    /// because Form calls StopAllCoroutines.
    /// </summary>
    public void CallStart()
    {
        // URL starts first and runs up to its first wait inside Form(0) before LoadingEn begins,
        // all within this call.
        JSoninServer();
        StartCoroutine(LoadingEn());
    }

    /// <summary>
    /// Starts only URL, so calling it alone fetches and saves the data without animating the
    /// loading bar.
    /// </summary>
    public void JSoninServer()
    {
        StartCoroutine(URL());
    }

    /// <summary>
    /// Ascending bubble sort that compares entries as integers, so keys order by value: "10", "2",
    /// "1" become "1", "2", "10", where string order would give "1", "10", "2". Pass i carries the
    /// largest remaining value to position i. Every entry must parse as an int, or int.Parse throws
    /// FormatException and the calling SaveAll stops partway. Empty and one-item lists are left as
    /// they are because the outer loop never runs.
    /// </summary>
    void Sort(List<string> a)
    {
        for (int i = a.Count - 1; i > 0; --i)
        {
            for (int j = 0; j < i; ++j)
            {
                // Strictly greater, so entries with equal values, such as "01" and "1", keep their
                // relative order.
                if (int.Parse(a[j]) > int.Parse(a[j + 1]))
                {
                    string tmp = a[j];
                    a[j] = a[j + 1];
                    a[j + 1] = tmp;
                }
            }
        }
    }

    string Decoder(string str)
    {
        return str;
    }

	/// <summary>
	/// Copies the current inform reply into the containers and stats slots of one league index, 0
	/// to 5. Every branch does the same steps on its own static set: split the reply into top and
	/// main, sort each key set numerically, rebuild the list and places map, then write every top
	/// entry and afterwards every main entry to TopPlayersStats. Entries are numbered from League *
	/// 8, top first, so league 2 with three top players fills slots 16 to 18 and puts its first
	/// main player in slot 19. An index outside 0 to 5 only saves PlayerPrefs.
	/// </summary>
	void SaveAll(int League)
	{
        // League * 8 is 0 in this branch, so each slot number equals the entry's position in list.
        if (League == 0)
        {
            // Both halves are taken out by serializing the field to text and parsing it again,
            // which gives separate objects that the code below only reads.
            WebUtils.JSONObject top = new WebUtils.JSONObject(inform.GetField("top").ToString());
            WebUtils.JSONObject main = new WebUtils.JSONObject(inform.GetField("main").ToString());

            // All four containers are cleared first because places.Add throws on a key that
            // already exists. Without the clear, running a second time would fail.
            list.Clear();
            topKeys.Clear();
            mainKeys.Clear();
            places.Clear();
            // Keys are copied in the order the reply gives them; the sort that follows decides
            // slot order, not the reply's order.
            for (int i = 0; i < top.keys.Count; ++i)
            {
                topKeys.Add(top.keys[i]);
            }
            // After sorting, top keys "7", "3", "12" read "3", "7", "12", and that is the order in
            // which their players fill slots 0, 1 and 2.
            Sort(topKeys);
            for (int i = 0; i < main.keys.Count; ++i)
            {
                mainKeys.Add(main.keys[i]);
            }
            Sort(mainKeys);

            // Sorted top keys go first, so list positions 0 to top.Count - 1 address top players
            // and the positions after them address main players; the main loop below depends on
            // that offset.
            for (int i = 0; i < top.keys.Count; ++i)
            {
                list.Add(topKeys[i]);
            }
            for (int i = 0; i < main.keys.Count; ++i)
            {
                list.Add(mainKeys[i]);
            }
            // Example: sorted top keys "1", "2" and main keys "3", "5", "9" give places {0:"1",
            // 1:"2", 2:"3", 3:"5", 4:"9"}, the same strings as list at the same positions.
            for (int i = 0; i < list.Count; ++i)
            {
                places.Add(i, list[i]);
            }
            // Top entries: position i in the sorted key order picks the player object by key from
            // top and fills slot i + League * 8.
            for (int i = 0; i < top.Count; ++i)
            {
                // Text fields are stored from .str and numeric ones from .n; only Level is cast to
                // int, which drops any fraction (12.9 becomes 12), while Rating, Experience, the
                // battle counts and the currencies are passed as read.
                TopPlayersStats.SetName(i + League * 8, top.GetField(list[i]).GetField("Name").str);
                TopPlayersStats.SetDeviceID(i + League * 8, top.GetField(list[i]).GetField("DeviceID").str);
                TopPlayersStats.SetUID(i + League * 8, top.GetField(list[i]).GetField("UID").str);
                TopPlayersStats.SetSide(i + League * 8, top.GetField(list[i]).GetField("Side").str);
                TopPlayersStats.SetSex(i + League * 8, top.GetField(list[i]).GetField("Sex").str);
                TopPlayersStats.SetLevel(i + League * 8, (int)top.GetField(list[i]).GetField("Level").n);
                TopPlayersStats.SetRating(i + League * 8, top.GetField(list[i]).GetField("Rating").n);
                TopPlayersStats.SetExperience(i + League * 8, top.GetField(list[i]).GetField("Experience").n);
                TopPlayersStats.SetWin(i + League * 8, top.GetField(list[i]).GetField("Win Battles").n);
                TopPlayersStats.SetLose(i + League * 8, top.GetField(list[i]).GetField("Lose Battles").n);
                TopPlayersStats.SetFight(i + League * 8, top.GetField(list[i]).GetField("Count Battles").n);
                TopPlayersStats.SetSilver(i + League * 8, top.GetField(list[i]).GetField("Silver").n);
                TopPlayersStats.SetGold(i + League * 8, top.GetField(list[i]).GetField("Gold").n);
                TopPlayersStats.SetReloadMana(i + League * 8, top.GetField(list[i]).GetField("Reload Mana").n);
                // The stored place is the key string itself, so a player listed under key "3" gets
                // place "3" whichever slot it lands in.
                TopPlayersStats.SetPlace(i + League * 8, places[i]);

                // Spell Level is an object keyed by spell, and each of its values may arrive as a
                // string or as a number, so both forms are accepted.
                WebUtils.JSONObject spellLevel = new WebUtils.JSONObject(top.GetField(list[i]).GetField("Spell Level").ToString());
                for (int j = 0; j < spellLevel.keys.Count; ++j)
                {
                    // A string value must hold a plain integer: "4" gives 4, while "4.0" makes
                    // Int32.Parse throw FormatException. A numeric value is cast instead, so 4.7
                    // becomes 4.
                    if (spellLevel.list[j].IsString)
                    {
                        TopPlayersStats.SetSpell_Level(i + League * 8, spellLevel.keys[j], Int32.Parse(spellLevel.list[j].str));
                    }
                    else
                        TopPlayersStats.SetSpell_Level(i + League * 8, spellLevel.keys[j], (int)spellLevel.list[j].n);
                }
                // Spell Cards values are passed on as numbers without conversion, one call per
                // key; keys[j] and list[j] are read together, so the j-th value belongs to the
                // j-th key.
                WebUtils.JSONObject spellCards = new WebUtils.JSONObject(top.GetField(list[i]).GetField("Spell Cards").ToString());
                for (int j = 0; j < spellCards.keys.Count; ++j)
                {
                    TopPlayersStats.SetSpell_Card(i + League * 8, spellCards.keys[j], spellCards.list[j].n);
                }
                // The flag comes from the lowercase "country" field, the only lowercase field name
                // read for a player.
                TopPlayersStats.SetFlag(i + League * 8, top.GetField(list[i]).GetField("country").str);
            }
            // Main entries follow the top ones: entry i reads list[i + top.Count] and fills slot i
            // + top.Count + League * 8. With two top players, main entry 0 reads list[2] and fills
            // slot 2.
            for (int i = 0; i < main.Count; ++i)
            {
                // The key is looked up in main, not in top, so a key taken from the main half of
                // list must exist in main.
                TopPlayersStats.SetName(i + top.Count + League * 8, main.GetField(list[i + top.Count]).GetField("Name").str);
                TopPlayersStats.SetDeviceID(i + top.Count + League * 8, main.GetField(list[i + top.Count]).GetField("DeviceID").str);
                TopPlayersStats.SetUID(i + top.Count + League * 8, main.GetField(list[i + top.Count]).GetField("UID").str);
                TopPlayersStats.SetSide(i + top.Count + League * 8, main.GetField(list[i + top.Count]).GetField("Side").str);
                TopPlayersStats.SetSex(i + top.Count + League * 8, main.GetField(list[i + top.Count]).GetField("Sex").str);
                TopPlayersStats.SetLevel(i + top.Count + League * 8, (int)main.GetField(list[i + top.Count]).GetField("Level").n);
                TopPlayersStats.SetRating(i + top.Count + League * 8, main.GetField(list[i + top.Count]).GetField("Rating").n);
                TopPlayersStats.SetExperience(i + top.Count + League * 8, main.GetField(list[i + top.Count]).GetField("Experience").n);
                TopPlayersStats.SetWin(i + top.Count + League * 8, main.GetField(list[i + top.Count]).GetField("Win Battles").n);
                TopPlayersStats.SetLose(i + top.Count + League * 8, main.GetField(list[i + top.Count]).GetField("Lose Battles").n);
                TopPlayersStats.SetFight(i + top.Count + League * 8, main.GetField(list[i + top.Count]).GetField("Count Battles").n);
                TopPlayersStats.SetSilver(i + top.Count + League * 8, main.GetField(list[i + top.Count]).GetField("Silver").n);
                TopPlayersStats.SetGold(i + top.Count + League * 8, main.GetField(list[i + top.Count]).GetField("Gold").n);
                TopPlayersStats.SetReloadMana(i + top.Count + League * 8, main.GetField(list[i + top.Count]).GetField("Reload Mana").n);
                // places is read at the same offset as list, so here too the stored place is the
                // player's own key.
                TopPlayersStats.SetPlace(i + top.Count + League * 8, places[i + top.Count]);

                // Same two-form Spell Level handling as for top entries, applied to this main
                // player.
                WebUtils.JSONObject spellLevel = new WebUtils.JSONObject(main.GetField(list[i + top.Count]).GetField("Spell Level").ToString());
                for (int j = 0; j < spellLevel.keys.Count; ++j)
                {
                    if (spellLevel.list[j].IsString)
                    {
                        TopPlayersStats.SetSpell_Level(i + top.Count + League * 8, spellLevel.keys[j], Int32.Parse(spellLevel.list[j].str));
                    }
                    else
                        TopPlayersStats.SetSpell_Level(i + top.Count + League * 8, spellLevel.keys[j], (int)spellLevel.list[j].n);
                }
                WebUtils.JSONObject spellCards = new WebUtils.JSONObject(main.GetField(list[i + top.Count]).GetField("Spell Cards").ToString());
                for (int j = 0; j < spellCards.keys.Count; ++j)
                {
                    TopPlayersStats.SetSpell_Card(i + top.Count + League * 8, spellCards.keys[j], spellCards.list[j].n);
                }
                TopPlayersStats.SetFlag(i + top.Count + League * 8, main.GetField(list[i + top.Count]).GetField("country").str);
            }
  
        }

        else if (League == 1)
        {
            // League 1: the same steps as league 0 on the suffix-2 containers. League * 8 is 8, so
            // with 3 top players they fill slots 8 to 10 and main entries start at slot 11.
            WebUtils.JSONObject top = new WebUtils.JSONObject(inform.GetField("top").ToString());
            WebUtils.JSONObject main = new WebUtils.JSONObject(inform.GetField("main").ToString());

            // All four are emptied before anything is added, so a reply with fewer players than
            // the last run leaves none of the old keys behind.
            list2.Clear();
            topKeys2.Clear();
            mainKeys2.Clear();
            places2.Clear();
            for (int i = 0; i < top.keys.Count; ++i)
            {
                topKeys2.Add(top.keys[i]);
            }
            // Numeric sort, so key "12" follows "9" in slot order rather than preceding it.
            Sort(topKeys2);
            for (int i = 0; i < main.keys.Count; ++i)
            {
                mainKeys2.Add(main.keys[i]);
            }
            Sort(mainKeys2);

            for (int i = 0; i < top.keys.Count; ++i)
            {
                list2.Add(topKeys2[i]);
            }
            for (int i = 0; i < main.keys.Count; ++i)
            {
                list2.Add(mainKeys2[i]);
            }
            for (int i = 0; i < list2.Count; ++i)
            {
                places2.Add(i, list2[i]);
            }

            // Top entry i goes to slot 8 + i, and places2[i] supplies the same key string as
            // list2[i].
            for (int i = 0; i < top.Count; ++i)
            {
                TopPlayersStats.SetName(i + League * 8, top.GetField(list2[i]).GetField("Name").str);
                TopPlayersStats.SetDeviceID(i + League * 8, top.GetField(list2[i]).GetField("DeviceID").str);
                TopPlayersStats.SetUID(i + League * 8, top.GetField(list2[i]).GetField("UID").str);
                TopPlayersStats.SetSide(i + League * 8, top.GetField(list2[i]).GetField("Side").str);
                TopPlayersStats.SetSex(i + League * 8, top.GetField(list2[i]).GetField("Sex").str);
                TopPlayersStats.SetLevel(i + League * 8, (int)top.GetField(list2[i]).GetField("Level").n);
                TopPlayersStats.SetRating(i + League * 8, top.GetField(list2[i]).GetField("Rating").n);
                TopPlayersStats.SetExperience(i + League * 8, top.GetField(list2[i]).GetField("Experience").n);
                TopPlayersStats.SetWin(i + League * 8, top.GetField(list2[i]).GetField("Win Battles").n);
                TopPlayersStats.SetLose(i + League * 8, top.GetField(list2[i]).GetField("Lose Battles").n);
                TopPlayersStats.SetFight(i + League * 8, top.GetField(list2[i]).GetField("Count Battles").n);
                TopPlayersStats.SetSilver(i + League * 8, top.GetField(list2[i]).GetField("Silver").n);
                TopPlayersStats.SetGold(i + League * 8, top.GetField(list2[i]).GetField("Gold").n);
                TopPlayersStats.SetReloadMana(i + League * 8, top.GetField(list2[i]).GetField("Reload Mana").n);
                TopPlayersStats.SetPlace(i + League * 8, places2[i]);

                // Spell levels for this slot, accepting string or numeric values as in league 0.
                WebUtils.JSONObject spellLevel = new WebUtils.JSONObject(top.GetField(list2[i]).GetField("Spell Level").ToString());
                for (int j = 0; j < spellLevel.keys.Count; ++j)
                {
                    if (spellLevel.list[j].IsString)
                    {
                        TopPlayersStats.SetSpell_Level(i + League * 8, spellLevel.keys[j], Int32.Parse(spellLevel.list[j].str));
                    }
                    else
                        TopPlayersStats.SetSpell_Level(i + League * 8, spellLevel.keys[j], (int)spellLevel.list[j].n);
                }
                WebUtils.JSONObject spellCards = new WebUtils.JSONObject(top.GetField(list2[i]).GetField("Spell Cards").ToString());
                for (int j = 0; j < spellCards.keys.Count; ++j)
                {
                    TopPlayersStats.SetSpell_Card(i + League * 8, spellCards.keys[j], spellCards.list[j].n);
                }
                TopPlayersStats.SetFlag(i + League * 8, top.GetField(list2[i]).GetField("country").str);
            }
            // Main players are looked up with the keys after the top keys in list2: with top.Count
            // 4, main entry 0 reads list2[4] and fills slot 4 + 8 = 12.
            for (int i = 0; i < main.Count; ++i)
            {
                TopPlayersStats.SetName(i + top.Count + League * 8, main.GetField(list2[i + top.Count]).GetField("Name").str);
                TopPlayersStats.SetDeviceID(i + top.Count + League * 8, main.GetField(list2[i + top.Count]).GetField("DeviceID").str);
                TopPlayersStats.SetUID(i + top.Count + League * 8, main.GetField(list2[i + top.Count]).GetField("UID").str);
                TopPlayersStats.SetSide(i + top.Count + League * 8, main.GetField(list2[i + top.Count]).GetField("Side").str);
                TopPlayersStats.SetSex(i + top.Count + League * 8, main.GetField(list2[i + top.Count]).GetField("Sex").str);
                TopPlayersStats.SetLevel(i + top.Count + League * 8, (int)main.GetField(list2[i + top.Count]).GetField("Level").n);
                TopPlayersStats.SetRating(i + top.Count + League * 8, main.GetField(list2[i + top.Count]).GetField("Rating").n);
                TopPlayersStats.SetExperience(i + top.Count + League * 8, main.GetField(list2[i + top.Count]).GetField("Experience").n);
                TopPlayersStats.SetWin(i + top.Count + League * 8, main.GetField(list2[i + top.Count]).GetField("Win Battles").n);
                TopPlayersStats.SetLose(i + top.Count + League * 8, main.GetField(list2[i + top.Count]).GetField("Lose Battles").n);
                TopPlayersStats.SetFight(i + top.Count + League * 8, main.GetField(list2[i + top.Count]).GetField("Count Battles").n);
                TopPlayersStats.SetSilver(i + top.Count + League * 8, main.GetField(list2[i + top.Count]).GetField("Silver").n);
                TopPlayersStats.SetGold(i + top.Count + League * 8, main.GetField(list2[i + top.Count]).GetField("Gold").n);
                TopPlayersStats.SetReloadMana(i + top.Count + League * 8, main.GetField(list2[i + top.Count]).GetField("Reload Mana").n);
                TopPlayersStats.SetPlace(i + top.Count + League * 8, places2[i + top.Count]);

                // Spell levels for this main player, read the same way as for top players.
                WebUtils.JSONObject spellLevel = new WebUtils.JSONObject(main.GetField(list2[i + top.Count]).GetField("Spell Level").ToString());
                for (int j = 0; j < spellLevel.keys.Count; ++j)
                {
                    if (spellLevel.list[j].IsString)
                    {
                        TopPlayersStats.SetSpell_Level(i + top.Count + League * 8, spellLevel.keys[j], Int32.Parse(spellLevel.list[j].str));
                    }
                    else
                        TopPlayersStats.SetSpell_Level(i + top.Count + League * 8, spellLevel.keys[j], (int)spellLevel.list[j].n);
                }
                WebUtils.JSONObject spellCards = new WebUtils.JSONObject(main.GetField(list2[i + top.Count]).GetField("Spell Cards").ToString());
                for (int j = 0; j < spellCards.keys.Count; ++j)
                {
                    TopPlayersStats.SetSpell_Card(i + top.Count + League * 8, spellCards.keys[j], spellCards.list[j].n);
                }
                TopPlayersStats.SetFlag(i + top.Count + League * 8, main.GetField(list2[i + top.Count]).GetField("country").str);
            }

        }
        else if (League == 2)
        {
            // League 2: suffix-3 containers with base slot 16; with 5 top players they fill slots
            // 16 to 20 and main entries start at 21.
            WebUtils.JSONObject top = new WebUtils.JSONObject(inform.GetField("top").ToString());
            WebUtils.JSONObject main = new WebUtils.JSONObject(inform.GetField("main").ToString());

            // Clearing all four together keeps list3, both key lists and places3 describing the
            // same single reply.
            list3.Clear();
            topKeys3.Clear();
            mainKeys3.Clear();
            places3.Clear();
            for (int i = 0; i < top.keys.Count; ++i)
            {
                topKeys3.Add(top.keys[i]);
            }
            Sort(topKeys3);
            for (int i = 0; i < main.keys.Count; ++i)
            {
                mainKeys3.Add(main.keys[i]);
            }
            Sort(mainKeys3);

            // list3 ends up as the sorted top keys followed by the sorted main keys, the order
            // both loops below index into.
            for (int i = 0; i < top.keys.Count; ++i)
            {
                list3.Add(topKeys3[i]);
            }
            for (int i = 0; i < main.keys.Count; ++i)
            {
                list3.Add(mainKeys3[i]);
            }
            for (int i = 0; i < list3.Count; ++i)
            {
                places3.Add(i, list3[i]);
            }

            // Top entry i goes to slot 16 + i, using the i-th smallest top key.
            for (int i = 0; i < top.Count; ++i)
            {
                TopPlayersStats.SetName(i + League * 8, top.GetField(list3[i]).GetField("Name").str);
                TopPlayersStats.SetDeviceID(i + League * 8, top.GetField(list3[i]).GetField("DeviceID").str);
                TopPlayersStats.SetUID(i + League * 8, top.GetField(list3[i]).GetField("UID").str);
                TopPlayersStats.SetSide(i + League * 8, top.GetField(list3[i]).GetField("Side").str);
                TopPlayersStats.SetSex(i + League * 8, top.GetField(list3[i]).GetField("Sex").str);
                TopPlayersStats.SetLevel(i + League * 8, (int)top.GetField(list3[i]).GetField("Level").n);
                TopPlayersStats.SetRating(i + League * 8, top.GetField(list3[i]).GetField("Rating").n);
                TopPlayersStats.SetExperience(i + League * 8, top.GetField(list3[i]).GetField("Experience").n);
                TopPlayersStats.SetWin(i + League * 8, top.GetField(list3[i]).GetField("Win Battles").n);
                TopPlayersStats.SetLose(i + League * 8, top.GetField(list3[i]).GetField("Lose Battles").n);
                TopPlayersStats.SetFight(i + League * 8, top.GetField(list3[i]).GetField("Count Battles").n);
                TopPlayersStats.SetSilver(i + League * 8, top.GetField(list3[i]).GetField("Silver").n);
                TopPlayersStats.SetGold(i + League * 8, top.GetField(list3[i]).GetField("Gold").n);
                TopPlayersStats.SetReloadMana(i + League * 8, top.GetField(list3[i]).GetField("Reload Mana").n);
                TopPlayersStats.SetPlace(i + League * 8, places3[i]);

                // Spell levels for this slot; a string value must parse as an integer.
                WebUtils.JSONObject spellLevel = new WebUtils.JSONObject(top.GetField(list3[i]).GetField("Spell Level").ToString());
                for (int j = 0; j < spellLevel.keys.Count; ++j)
                {
                    if (spellLevel.list[j].IsString)
                    {
                        TopPlayersStats.SetSpell_Level(i + League * 8, spellLevel.keys[j], Int32.Parse(spellLevel.list[j].str));
                    }
                    else
                        TopPlayersStats.SetSpell_Level(i + League * 8, spellLevel.keys[j], (int)spellLevel.list[j].n);
                }
                WebUtils.JSONObject spellCards = new WebUtils.JSONObject(top.GetField(list3[i]).GetField("Spell Cards").ToString());
                for (int j = 0; j < spellCards.keys.Count; ++j)
                {
                    TopPlayersStats.SetSpell_Card(i + League * 8, spellCards.keys[j], spellCards.list[j].n);
                }
                TopPlayersStats.SetFlag(i + League * 8, top.GetField(list3[i]).GetField("country").str);
           
            }
            // Example: with top.Count 2, main entry 1 reads list3[3] and writes slot 1 + 2 + 16 =
            // 19.
            for (int i = 0; i < main.Count; ++i)
            {
                TopPlayersStats.SetName(i + top.Count + League * 8, main.GetField(list3[i + top.Count]).GetField("Name").str);
                TopPlayersStats.SetDeviceID(i + top.Count + League * 8, main.GetField(list3[i + top.Count]).GetField("DeviceID").str);
                TopPlayersStats.SetUID(i + top.Count + League * 8, main.GetField(list3[i + top.Count]).GetField("UID").str);
                TopPlayersStats.SetSide(i + top.Count + League * 8, main.GetField(list3[i + top.Count]).GetField("Side").str);
                TopPlayersStats.SetSex(i + top.Count + League * 8, main.GetField(list3[i + top.Count]).GetField("Sex").str);
                TopPlayersStats.SetLevel(i + top.Count + League * 8, (int)main.GetField(list3[i + top.Count]).GetField("Level").n);
                TopPlayersStats.SetRating(i + top.Count + League * 8, main.GetField(list3[i + top.Count]).GetField("Rating").n);
                TopPlayersStats.SetExperience(i + top.Count + League * 8, main.GetField(list3[i + top.Count]).GetField("Experience").n);
                TopPlayersStats.SetWin(i + top.Count + League * 8, main.GetField(list3[i + top.Count]).GetField("Win Battles").n);
                TopPlayersStats.SetLose(i + top.Count + League * 8, main.GetField(list3[i + top.Count]).GetField("Lose Battles").n);
                TopPlayersStats.SetFight(i + top.Count + League * 8, main.GetField(list3[i + top.Count]).GetField("Count Battles").n);
                TopPlayersStats.SetSilver(i + top.Count + League * 8, main.GetField(list3[i + top.Count]).GetField("Silver").n);
                TopPlayersStats.SetGold(i + top.Count + League * 8, main.GetField(list3[i + top.Count]).GetField("Gold").n);
                TopPlayersStats.SetReloadMana(i + top.Count + League * 8, main.GetField(list3[i + top.Count]).GetField("Reload Mana").n);
                TopPlayersStats.SetPlace(i + top.Count + League * 8, places3[i + top.Count]);

                WebUtils.JSONObject spellLevel = new WebUtils.JSONObject(main.GetField(list3[i + top.Count]).GetField("Spell Level").ToString());
                for (int j = 0; j < spellLevel.keys.Count; ++j)
                {
                    if (spellLevel.list[j].IsString)
                    {
                        TopPlayersStats.SetSpell_Level(i + top.Count + League * 8, spellLevel.keys[j], Int32.Parse(spellLevel.list[j].str));
                    }
                    else
                        TopPlayersStats.SetSpell_Level(i + top.Count + League * 8, spellLevel.keys[j], (int)spellLevel.list[j].n);
                }
                WebUtils.JSONObject spellCards = new WebUtils.JSONObject(main.GetField(list3[i + top.Count]).GetField("Spell Cards").ToString());
                for (int j = 0; j < spellCards.keys.Count; ++j)
                {
                    TopPlayersStats.SetSpell_Card(i + top.Count + League * 8, spellCards.keys[j], spellCards.list[j].n);
                }
                TopPlayersStats.SetFlag(i + top.Count + League * 8, main.GetField(list3[i + top.Count]).GetField("country").str);
       
            }

        }
        else if (League == 3)
        {
            // League 3: suffix-4 containers with base slot 24; top entry 0 fills slot 24 and main
            // entries follow right after the last top entry.
            WebUtils.JSONObject top = new WebUtils.JSONObject(inform.GetField("top").ToString());
            WebUtils.JSONObject main = new WebUtils.JSONObject(inform.GetField("main").ToString());

            list4.Clear();
            topKeys4.Clear();
            mainKeys4.Clear();
            places4.Clear();
            for (int i = 0; i < top.keys.Count; ++i)
            {
                topKeys4.Add(top.keys[i]);
            }
            // Numeric order of the top keys here fixes which player takes slot 24, 25 and so on.
            Sort(topKeys4);
            for (int i = 0; i < main.keys.Count; ++i)
            {
                mainKeys4.Add(main.keys[i]);
            }
            Sort(mainKeys4);

            for (int i = 0; i < top.keys.Count; ++i)
            {
                list4.Add(topKeys4[i]);
            }
            for (int i = 0; i < main.keys.Count; ++i)
            {
                list4.Add(mainKeys4[i]);
            }
            for (int i = 0; i < list4.Count; ++i)
            {
                places4.Add(i, list4[i]);
            }

            // Slot 24 + i for the i-th top key in numeric order.
            for (int i = 0; i < top.Count; ++i)
            {
                TopPlayersStats.SetName(i + League * 8, top.GetField(list4[i]).GetField("Name").str);
                TopPlayersStats.SetDeviceID(i + League * 8, top.GetField(list4[i]).GetField("DeviceID").str);
                TopPlayersStats.SetUID(i + League * 8, top.GetField(list4[i]).GetField("UID").str);
                TopPlayersStats.SetSide(i + League * 8, top.GetField(list4[i]).GetField("Side").str);
                TopPlayersStats.SetSex(i + League * 8, top.GetField(list4[i]).GetField("Sex").str);
                TopPlayersStats.SetLevel(i + League * 8, (int)top.GetField(list4[i]).GetField("Level").n);
                TopPlayersStats.SetRating(i + League * 8, top.GetField(list4[i]).GetField("Rating").n);
                TopPlayersStats.SetExperience(i + League * 8, top.GetField(list4[i]).GetField("Experience").n);
                TopPlayersStats.SetWin(i + League * 8, top.GetField(list4[i]).GetField("Win Battles").n);
                TopPlayersStats.SetLose(i + League * 8, top.GetField(list4[i]).GetField("Lose Battles").n);
                TopPlayersStats.SetFight(i + League * 8, top.GetField(list4[i]).GetField("Count Battles").n);
                TopPlayersStats.SetSilver(i + League * 8, top.GetField(list4[i]).GetField("Silver").n);
                TopPlayersStats.SetGold(i + League * 8, top.GetField(list4[i]).GetField("Gold").n);
                TopPlayersStats.SetReloadMana(i + League * 8, top.GetField(list4[i]).GetField("Reload Mana").n);
                TopPlayersStats.SetPlace(i + League * 8, places4[i]);

                // Spell levels for this slot, string values parsed and numeric ones truncated.
                WebUtils.JSONObject spellLevel = new WebUtils.JSONObject(top.GetField(list4[i]).GetField("Spell Level").ToString());
                for (int j = 0; j < spellLevel.keys.Count; ++j)
                {
                    if (spellLevel.list[j].IsString)
                    {
                        TopPlayersStats.SetSpell_Level(i + League * 8, spellLevel.keys[j], Int32.Parse(spellLevel.list[j].str));
                    }
                    else
                        TopPlayersStats.SetSpell_Level(i + League * 8, spellLevel.keys[j], (int)spellLevel.list[j].n);
                }
                WebUtils.JSONObject spellCards = new WebUtils.JSONObject(top.GetField(list4[i]).GetField("Spell Cards").ToString());
                for (int j = 0; j < spellCards.keys.Count; ++j)
                {
                    TopPlayersStats.SetSpell_Card(i + League * 8, spellCards.keys[j], spellCards.list[j].n);
                }
               
                TopPlayersStats.SetFlag(i + League * 8, top.GetField(list4[i]).GetField("country").str);
            }
            // Example: with 1 top player, main entry 2 reads list4[3] and fills slot 2 + 1 + 24 =
            // 27.
            for (int i = 0; i < main.Count; ++i)
            {
                TopPlayersStats.SetName(i + top.Count + League * 8, main.GetField(list4[i + top.Count]).GetField("Name").str);
                TopPlayersStats.SetDeviceID(i + top.Count + League * 8, main.GetField(list4[i + top.Count]).GetField("DeviceID").str);
                TopPlayersStats.SetUID(i + top.Count + League * 8, main.GetField(list4[i + top.Count]).GetField("UID").str);
                TopPlayersStats.SetSide(i + top.Count + League * 8, main.GetField(list4[i + top.Count]).GetField("Side").str);
                TopPlayersStats.SetSex(i + top.Count + League * 8, main.GetField(list4[i + top.Count]).GetField("Sex").str);
                TopPlayersStats.SetLevel(i + top.Count + League * 8, (int)main.GetField(list4[i + top.Count]).GetField("Level").n);
                TopPlayersStats.SetRating(i + top.Count + League * 8, main.GetField(list4[i + top.Count]).GetField("Rating").n);
                TopPlayersStats.SetExperience(i + top.Count + League * 8, main.GetField(list4[i + top.Count]).GetField("Experience").n);
                TopPlayersStats.SetWin(i + top.Count + League * 8, main.GetField(list4[i + top.Count]).GetField("Win Battles").n);
                TopPlayersStats.SetLose(i + top.Count + League * 8, main.GetField(list4[i + top.Count]).GetField("Lose Battles").n);
                TopPlayersStats.SetFight(i + top.Count + League * 8, main.GetField(list4[i + top.Count]).GetField("Count Battles").n);
                TopPlayersStats.SetSilver(i + top.Count + League * 8, main.GetField(list4[i + top.Count]).GetField("Silver").n);
                TopPlayersStats.SetGold(i + top.Count + League * 8, main.GetField(list4[i + top.Count]).GetField("Gold").n);
                TopPlayersStats.SetReloadMana(i + top.Count + League * 8, main.GetField(list4[i + top.Count]).GetField("Reload Mana").n);
                TopPlayersStats.SetPlace(i + top.Count + League * 8, places4[i + top.Count]);

                WebUtils.JSONObject spellLevel = new WebUtils.JSONObject(main.GetField(list4[i + top.Count]).GetField("Spell Level").ToString());
                for (int j = 0; j < spellLevel.keys.Count; ++j)
                {
                    if (spellLevel.list[j].IsString)
                    {
                        TopPlayersStats.SetSpell_Level(i + top.Count + League * 8, spellLevel.keys[j], Int32.Parse(spellLevel.list[j].str));
                    }
                    else
                        TopPlayersStats.SetSpell_Level(i + top.Count + League * 8, spellLevel.keys[j], (int)spellLevel.list[j].n);
                }
                WebUtils.JSONObject spellCards = new WebUtils.JSONObject(main.GetField(list4[i + top.Count]).GetField("Spell Cards").ToString());
                for (int j = 0; j < spellCards.keys.Count; ++j)
                {
                    TopPlayersStats.SetSpell_Card(i + top.Count + League * 8, spellCards.keys[j], spellCards.list[j].n);
                }
                TopPlayersStats.SetFlag(i + top.Count + League * 8, main.GetField(list4[i + top.Count]).GetField("country").str);
         
            }

        }
        else if (League == 4)
        {
            // League 4: suffix-5 containers with base slot 32, following the same steps.
            WebUtils.JSONObject top = new WebUtils.JSONObject(inform.GetField("top").ToString());
            WebUtils.JSONObject main = new WebUtils.JSONObject(inform.GetField("main").ToString());

            list5.Clear();
            topKeys5.Clear();
            mainKeys5.Clear();
            places5.Clear();
            for (int i = 0; i < top.keys.Count; ++i)
            {
                topKeys5.Add(top.keys[i]);
            }
            Sort(topKeys5);
            for (int i = 0; i < main.keys.Count; ++i)
            {
                mainKeys5.Add(main.keys[i]);
            }
            Sort(mainKeys5);

            for (int i = 0; i < top.keys.Count; ++i)
            {
                list5.Add(topKeys5[i]);
            }
            for (int i = 0; i < main.keys.Count; ++i)
            {
                list5.Add(mainKeys5[i]);
            }
            for (int i = 0; i < list5.Count; ++i)
            {
                places5.Add(i, list5[i]);
            }

            // Top entry i goes to slot 32 + i.
            for (int i = 0; i < top.Count; ++i)
            {
                TopPlayersStats.SetName(i + League * 8, top.GetField(list5[i]).GetField("Name").str);
                TopPlayersStats.SetDeviceID(i + League * 8, top.GetField(list5[i]).GetField("DeviceID").str);
                TopPlayersStats.SetUID(i + League * 8, top.GetField(list5[i]).GetField("UID").str);
                TopPlayersStats.SetSide(i + League * 8, top.GetField(list5[i]).GetField("Side").str);
                TopPlayersStats.SetSex(i + League * 8, top.GetField(list5[i]).GetField("Sex").str);
                TopPlayersStats.SetLevel(i + League * 8, (int)top.GetField(list5[i]).GetField("Level").n);
                TopPlayersStats.SetRating(i + League * 8, top.GetField(list5[i]).GetField("Rating").n);
                TopPlayersStats.SetExperience(i + League * 8, top.GetField(list5[i]).GetField("Experience").n);
                TopPlayersStats.SetWin(i + League * 8, top.GetField(list5[i]).GetField("Win Battles").n);
                TopPlayersStats.SetLose(i + League * 8, top.GetField(list5[i]).GetField("Lose Battles").n);
                TopPlayersStats.SetFight(i + League * 8, top.GetField(list5[i]).GetField("Count Battles").n);
                TopPlayersStats.SetSilver(i + League * 8, top.GetField(list5[i]).GetField("Silver").n);
                TopPlayersStats.SetGold(i + League * 8, top.GetField(list5[i]).GetField("Gold").n);
                TopPlayersStats.SetReloadMana(i + League * 8, top.GetField(list5[i]).GetField("Reload Mana").n);
                TopPlayersStats.SetPlace(i + League * 8, places5[i]);

                WebUtils.JSONObject spellLevel = new WebUtils.JSONObject(top.GetField(list5[i]).GetField("Spell Level").ToString());
                for (int j = 0; j < spellLevel.keys.Count; ++j)
                {
                    if (spellLevel.list[j].IsString)
                    {
                        TopPlayersStats.SetSpell_Level(i + League * 8, spellLevel.keys[j], Int32.Parse(spellLevel.list[j].str));
                    }
                    else
                        TopPlayersStats.SetSpell_Level(i + League * 8, spellLevel.keys[j], (int)spellLevel.list[j].n);
                }
                WebUtils.JSONObject spellCards = new WebUtils.JSONObject(top.GetField(list5[i]).GetField("Spell Cards").ToString());
                for (int j = 0; j < spellCards.keys.Count; ++j)
                {
                    TopPlayersStats.SetSpell_Card(i + League * 8, spellCards.keys[j], spellCards.list[j].n);
                }
                TopPlayersStats.SetFlag(i + League * 8, top.GetField(list5[i]).GetField("country").str);
   
            }
            // If the reply has no top players, top.Count is 0, so main entry 0 reads list5[0] and
            // fills slot 32 directly.
            for (int i = 0; i < main.Count; ++i)
            {
                TopPlayersStats.SetName(i + top.Count + League * 8, main.GetField(list5[i + top.Count]).GetField("Name").str);
                TopPlayersStats.SetDeviceID(i + top.Count + League * 8, main.GetField(list5[i + top.Count]).GetField("DeviceID").str);
                TopPlayersStats.SetUID(i + top.Count + League * 8, main.GetField(list5[i + top.Count]).GetField("UID").str);
                TopPlayersStats.SetSide(i + top.Count + League * 8, main.GetField(list5[i + top.Count]).GetField("Side").str);
                TopPlayersStats.SetSex(i + top.Count + League * 8, main.GetField(list5[i + top.Count]).GetField("Sex").str);
                TopPlayersStats.SetLevel(i + top.Count + League * 8, (int)main.GetField(list5[i + top.Count]).GetField("Level").n);
                TopPlayersStats.SetRating(i + top.Count + League * 8, main.GetField(list5[i + top.Count]).GetField("Rating").n);
                TopPlayersStats.SetExperience(i + top.Count + League * 8, main.GetField(list5[i + top.Count]).GetField("Experience").n);
                TopPlayersStats.SetWin(i + top.Count + League * 8, main.GetField(list5[i + top.Count]).GetField("Win Battles").n);
                TopPlayersStats.SetLose(i + top.Count + League * 8, main.GetField(list5[i + top.Count]).GetField("Lose Battles").n);
                TopPlayersStats.SetFight(i + top.Count + League * 8, main.GetField(list5[i + top.Count]).GetField("Count Battles").n);
                TopPlayersStats.SetSilver(i + top.Count + League * 8, main.GetField(list5[i + top.Count]).GetField("Silver").n);
                TopPlayersStats.SetGold(i + top.Count + League * 8, main.GetField(list5[i + top.Count]).GetField("Gold").n);
                TopPlayersStats.SetReloadMana(i + top.Count + League * 8, main.GetField(list5[i + top.Count]).GetField("Reload Mana").n);
                // As in the other leagues, the place written is the key string found at this list
                // position.
                TopPlayersStats.SetPlace(i + top.Count + League * 8, places5[i + top.Count]);

                WebUtils.JSONObject spellLevel = new WebUtils.JSONObject(main.GetField(list5[i + top.Count]).GetField("Spell Level").ToString());
                for (int j = 0; j < spellLevel.keys.Count; ++j)
                {
                    if (spellLevel.list[j].IsString)
                    {
                        TopPlayersStats.SetSpell_Level(i + top.Count + League * 8, spellLevel.keys[j], Int32.Parse(spellLevel.list[j].str));
                    }
                    else
                        TopPlayersStats.SetSpell_Level(i + top.Count + League * 8, spellLevel.keys[j], (int)spellLevel.list[j].n);
                }
                WebUtils.JSONObject spellCards = new WebUtils.JSONObject(main.GetField(list5[i + top.Count]).GetField("Spell Cards").ToString());
                for (int j = 0; j < spellCards.keys.Count; ++j)
                {
                    TopPlayersStats.SetSpell_Card(i + top.Count + League * 8, spellCards.keys[j], spellCards.list[j].n);
                }
                TopPlayersStats.SetFlag(i + top.Count + League * 8, main.GetField(list5[i + top.Count]).GetField("country").str);
  
            }

        }
        else if (League == 5)
        {
            // League 5: suffix-6 containers with base slot 40, following the same steps.
            WebUtils.JSONObject top = new WebUtils.JSONObject(inform.GetField("top").ToString());
            WebUtils.JSONObject main = new WebUtils.JSONObject(inform.GetField("main").ToString());

            list6.Clear();
            topKeys6.Clear();
            mainKeys6.Clear();
            places6.Clear();
            for (int i = 0; i < top.keys.Count; ++i)
            {
                topKeys6.Add(top.keys[i]);
            }
            Sort(topKeys6);
            for (int i = 0; i < main.keys.Count; ++i)
            {
                mainKeys6.Add(main.keys[i]);
            }
            Sort(mainKeys6);

            for (int i = 0; i < top.keys.Count; ++i)
            {
                list6.Add(topKeys6[i]);
            }
            for (int i = 0; i < main.keys.Count; ++i)
            {
                list6.Add(mainKeys6[i]);
            }
            for (int i = 0; i < list6.Count; ++i)
            {
                places6.Add(i, list6[i]);
            }

            // Top entry i goes to slot 40 + i.
            for (int i = 0; i < top.Count; ++i)
            {
                TopPlayersStats.SetName(i + League * 8, top.GetField(list6[i]).GetField("Name").str);
                TopPlayersStats.SetDeviceID(i + League * 8, top.GetField(list6[i]).GetField("DeviceID").str);
                TopPlayersStats.SetUID(i + League * 8, top.GetField(list6[i]).GetField("UID").str);
                TopPlayersStats.SetSide(i + League * 8, top.GetField(list6[i]).GetField("Side").str);
                TopPlayersStats.SetSex(i + League * 8, top.GetField(list6[i]).GetField("Sex").str);
                TopPlayersStats.SetLevel(i + League * 8, (int)top.GetField(list6[i]).GetField("Level").n);
                TopPlayersStats.SetRating(i + League * 8, top.GetField(list6[i]).GetField("Rating").n);
                TopPlayersStats.SetExperience(i + League * 8, top.GetField(list6[i]).GetField("Experience").n);
                TopPlayersStats.SetWin(i + League * 8, top.GetField(list6[i]).GetField("Win Battles").n);
                TopPlayersStats.SetLose(i + League * 8, top.GetField(list6[i]).GetField("Lose Battles").n);
                TopPlayersStats.SetFight(i + League * 8, top.GetField(list6[i]).GetField("Count Battles").n);
                TopPlayersStats.SetSilver(i + League * 8, top.GetField(list6[i]).GetField("Silver").n);
                TopPlayersStats.SetGold(i + League * 8, top.GetField(list6[i]).GetField("Gold").n);
                TopPlayersStats.SetReloadMana(i + League * 8, top.GetField(list6[i]).GetField("Reload Mana").n);
                TopPlayersStats.SetPlace(i + League * 8, places6[i]);

                WebUtils.JSONObject spellLevel = new WebUtils.JSONObject(top.GetField(list6[i]).GetField("Spell Level").ToString());
                for (int j = 0; j < spellLevel.keys.Count; ++j)
                {
                    if (spellLevel.list[j].IsString)
                    {
                        TopPlayersStats.SetSpell_Level(i + League * 8, spellLevel.keys[j], Int32.Parse(spellLevel.list[j].str));
                    }
                    else
                        TopPlayersStats.SetSpell_Level(i + League * 8, spellLevel.keys[j], (int)spellLevel.list[j].n);
                }
                WebUtils.JSONObject spellCards = new WebUtils.JSONObject(top.GetField(list6[i]).GetField("Spell Cards").ToString());
                for (int j = 0; j < spellCards.keys.Count; ++j)
                {
                    TopPlayersStats.SetSpell_Card(i + League * 8, spellCards.keys[j], spellCards.list[j].n);
                }
                TopPlayersStats.SetFlag(i + League * 8, top.GetField(list6[i]).GetField("country").str);
  
            }
            // Example: with 3 top players, main entry 4 reads list6[7] and fills slot 4 + 3 + 40 =
            // 47.
            for (int i = 0; i < main.Count; ++i)
            {
                TopPlayersStats.SetName(i + top.Count + League * 8, main.GetField(list6[i + top.Count]).GetField("Name").str);
                TopPlayersStats.SetDeviceID(i + top.Count + League * 8, main.GetField(list6[i + top.Count]).GetField("DeviceID").str);
                TopPlayersStats.SetUID(i + top.Count + League * 8, main.GetField(list6[i + top.Count]).GetField("UID").str);
                TopPlayersStats.SetSide(i + top.Count + League * 8, main.GetField(list6[i + top.Count]).GetField("Side").str);
                TopPlayersStats.SetSex(i + top.Count + League * 8, main.GetField(list6[i + top.Count]).GetField("Sex").str);
                TopPlayersStats.SetLevel(i + top.Count + League * 8, (int)main.GetField(list6[i + top.Count]).GetField("Level").n);
                TopPlayersStats.SetRating(i + top.Count + League * 8, main.GetField(list6[i + top.Count]).GetField("Rating").n);
                TopPlayersStats.SetExperience(i + top.Count + League * 8, main.GetField(list6[i + top.Count]).GetField("Experience").n);
                TopPlayersStats.SetWin(i + top.Count + League * 8, main.GetField(list6[i + top.Count]).GetField("Win Battles").n);
                TopPlayersStats.SetLose(i + top.Count + League * 8, main.GetField(list6[i + top.Count]).GetField("Lose Battles").n);
                TopPlayersStats.SetFight(i + top.Count + League * 8, main.GetField(list6[i + top.Count]).GetField("Count Battles").n);
                TopPlayersStats.SetSilver(i + top.Count + League * 8, main.GetField(list6[i + top.Count]).GetField("Silver").n);
                TopPlayersStats.SetGold(i + top.Count + League * 8, main.GetField(list6[i + top.Count]).GetField("Gold").n);
                TopPlayersStats.SetReloadMana(i + top.Count + League * 8, main.GetField(list6[i + top.Count]).GetField("Reload Mana").n);
                // Same place rule as the other leagues: the stored place is the player's key.
                TopPlayersStats.SetPlace(i + top.Count + League * 8, places6[i + top.Count]);

                WebUtils.JSONObject spellLevel = new WebUtils.JSONObject(main.GetField(list6[i + top.Count]).GetField("Spell Level").ToString());
                for (int j = 0; j < spellLevel.keys.Count; ++j)
                {
                    if (spellLevel.list[j].IsString)
                    {
                        TopPlayersStats.SetSpell_Level(i + top.Count + League * 8, spellLevel.keys[j], Int32.Parse(spellLevel.list[j].str));
                    }
                    else
                        TopPlayersStats.SetSpell_Level(i + top.Count + League * 8, spellLevel.keys[j], (int)spellLevel.list[j].n);
                }
                WebUtils.JSONObject spellCards = new WebUtils.JSONObject(main.GetField(list6[i + top.Count]).GetField("Spell Cards").ToString());
                for (int j = 0; j < spellCards.keys.Count; ++j)
                {
                    TopPlayersStats.SetSpell_Card(i + top.Count + League * 8, spellCards.keys[j], spellCards.list[j].n);
                }
                TopPlayersStats.SetFlag(i + top.Count + League * 8, main.GetField(list6[i + top.Count]).GetField("country").str);
   
            }

        }
        
        // Runs on every call, including an index with no branch, and writes pending PlayerPrefs
        // changes to disk once after all of the league's setters.
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Chooses the local player's league from their rating, then requests the six brackets in
    /// order, waiting for each Form to finish before the next starts, so form and inform are not
    /// shared by two requests of the same run. The thresholds 600, 1500, 2500, 4000 and 6000 are
    /// the same boundaries Form sends as StartRating and EndRating.
    /// </summary>
    IEnumerator  URL()
    {
        // Each test runs only when the earlier ones failed, so it checks an upper bound only: a
        // rating of 2000 fails < 600 and < 1500 and passes < 2500, giving Bronze. A rating exactly
        // on a boundary moves up, so 600 gives Stone.
        if (GameStats.GetRating() < 600)
        {
            TableRatingInformation.MyLeague = Leagues.Wood;
        }

        else if (GameStats.GetRating() < 1500)
        {
            TableRatingInformation.MyLeague = Leagues.Stone;
        }

        else if (GameStats.GetRating() < 2500)
        {
            TableRatingInformation.MyLeague = Leagues.Bronze;
        }


        else if (GameStats.GetRating() < 4000)
        {
            TableRatingInformation.MyLeague = Leagues.Silver;
        }


        else if (GameStats.GetRating() < 6000)
        {
            TableRatingInformation.MyLeague = Leagues.Gold;
        }


        else 
        {
            // Any rating of 6000 or more ends up here.
            TableRatingInformation.MyLeague = Leagues.Diamond;
        }

        // League indices 0 to 5, the same indices Form and SaveAll branch on.
        for (int i = 0; i < 6; ++i)
        {
            // yield return on the nested coroutine pauses URL until that Form ends, whether it
            // saved, timed out or hit an error; on an error Form's StopAllCoroutines ends URL too,
            // so later leagues are not requested.
            yield return StartCoroutine(Form(i));
        }
	
		// Runs only after all six requests have finished or timed out. Setting loaded lets
		// LoadingEn finish as soon as the bar is at least half full.
		if(Loading.instance)
		{
			loaded = true;
			Loading.instance.Load();
		}
        // Reached after the loop even when no Loading instance exists, and passes the league
        // chosen at the start of URL; it is skipped only when a download error stopped URL.
        MenuAgregator.CallLeagueVoid(TableRatingInformation.MyLeague);

    }
	/// <summary>
	/// Requests one bracket and saves it on success. It builds the form, posts it and polls once
	/// per frame until the request is done or timed out, then takes one of three paths: a timeout
	/// disposes the request and returns so URL moves on; an error string returns to the main menu
	/// and stops all coroutines here; otherwise the text is parsed into inform and passed to
	/// SaveAll(league).
	/// </summary>
	IEnumerator Form(int league)
    {
        form = new WWWForm();
        // Accumulates scaled frame time, so while Time.timeScale is 0 it does not grow and the
        // timeout cannot fire.
        float timer = 0;
        bool failed = false;
        // Every request carries the local player's UID next to the bracket fields.
        form.AddField("UID", GameStats.GetUID());
        if (league == 0)
        {
            // Index 0 asks for players "bots" over ratings 0 to 600, while indices 1 to 5 ask for
            // players "all".
            form.AddField("players", "bots");    
           
           StartRating = 0;
           EndRating = 600;
            
            
        }
            
        else if (league == 1)
        {
            // Same bounds as URL's Stone case.
            form.AddField("players", "all");    
            StartRating = 600;
            EndRating = 1500;
          
        }
        else if (league == 2)
        {
            // Same bounds as URL's Bronze case.
            form.AddField("players", "all");    
            StartRating = 1500;
            EndRating = 2500;
           
        }
        else if (league == 3)
        {
            // Same bounds as URL's Silver case.
            form.AddField("players", "all");    
            StartRating = 2500;
            EndRating = 4000;
          
        }
        else if (league == 4)
        {
            // Same bounds as URL's Gold case.
            form.AddField("players", "all");    
            StartRating = 4000;
            EndRating = 6000;
            
        }
        else if (league == 5)
        {
            // Lower bound 6000 matches URL's Diamond case.
            form.AddField("players", "all");    
            StartRating = 6000;
            EndRating = 100000;
           
        }

        // The range is sent as two form fields. The client code alone can't tell whether the server
        // treats EndRating as inclusive.
        form.AddField("StartRating", StartRating);
        form.AddField("EndRating", EndRating);
        // A WWW built with a form sends a POST to SelectAPI.url followed by this component's url
        // path.
        WWW download = new WWW(SelectAPI.url + url,form);
        // Polls once per frame. The timer is checked before it grows, so the request is dropped on
        // the first frame after more than maxLoadTime seconds have added up; at about 60 frames
        // per second that is roughly 600 frames for the default of 10.
        while(!download.isDone)
        {
            if(timer > maxLoadTime)
            {
                failed = true;
                break;
            }
            timer += Time.deltaTime;				
            yield return null;
        }
        if(failed)
        {
            // After a timeout SaveAll is not called, so this league's containers and slots keep
            // what an earlier run stored, and URL goes on to the next league.
            download.Dispose();
        }
        else
        {
            // A request that finished with a non-empty error string counts as a failure; a
            // timed-out request never reaches this test.
            if (!string.IsNullOrEmpty(download.error))
            {
                print("Error downloading: " + download.error);	
                // Returns to the main menu scene and sets the menu and escape states to match
                // before stopping.
                Application.LoadLevel("MainMenu");
                StartMenuSelect.sel = MenuSelector.Menu;
                EscapeStateClass.state = State.MainMenu;
                // Stops every coroutine on this component, including URL waiting on this Form and
                // LoadingEn, so loaded is not set and MenuAgregator is not called in this run.
                StopAllCoroutines();
            }
            else
            {
                // Storing the text, parsing it into inform and calling SaveAll in one step keeps
                // the parsed reply matched to this league index.
                text = download.text;
                inform = new WebUtils.JSONObject(text);
                SaveAll(league); 
            }
        }

		

		}

    /// <summary>
    /// Moves Loading.instance.SliderLoaded up by 0.01 every 0.1 seconds. From 0, reaching 0.5 takes
    /// about 50 steps, around five seconds, so the bar keeps moving while downloads run and this
    /// coroutine lasts at least until the half mark even when loading is quicker.
    /// </summary>
    IEnumerator LoadingEn()
    {
        // Past 0.5 the loop goes on for as long as loaded is false, so slow downloads push the bar
        // further.
        while (!loaded || Loading.instance.SliderLoaded.value < 0.5f)
        {
           if(Loading.instance)
           {
				// A fixed step per tick, so the bar gains about 0.1 per second whatever the frame
				// rate.
				Loading.instance.SliderLoaded.value += 0.01f;
			}
             // WaitForSeconds counts scaled time, so the bar stops while Time.timeScale is 0.
             yield return new WaitForSeconds(0.1f);
        }
    }
}
