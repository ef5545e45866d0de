/*
 * Builds two static tables from internal spell names: one to localized display names and one to
 * localized descriptions, both fetched through Words. The object survives scene loads. Both tables
 * hold the same 19 keys, which are the names BotDictinaryAvailable uses.
 */
using UnityEngine;
using System.Collections.Generic;

public class CardsDictinary : MonoBehaviour
{
    public static Dictionary<string, string> Name = new Dictionary<string, string>();
    public static Dictionary<string, string> Discription = new Dictionary<string, string>();

	// Use this for initialization
    void Start()
    {
        // Add throws on a name that is already present, so the tables are emptied first for a
        // second instance's Start.
        Name.Clear();
        Discription.Clear();
        AddName();
        AddDiscription();
        // The text is read once, when Start runs. Other scripts read these static tables
        // afterwards.
        DontDestroyOnLoad(gameObject);
    }

    /// <summary>
    /// Some keys differ from their text keys. Dark Ball reads Poisoned Arrow, Fire Meteor reads
    /// Meteor, Zombie Army reads Dark Army, Water Ball reads Fountain Of Life, and golems, Beholder
    /// and Dragon get a Summon prefix.
    /// </summary>
    void AddName()
    {
        Name.Add("Ice Hammer", Words.GetWords("Name Ice Hammer"));
           Name.Add("Dark Ball",Words.GetWords("Name Poisoned Arrow"));
           Name.Add("Gift Of Nature",Words.GetWords("Name Gift Of Nature"));
           Name.Add("Fire Ball",Words.GetWords("Name Fire Ball"));
           Name.Add("Storm",Words.GetWords("Name Storm"));
           Name.Add("Frost Bolt",Words.GetWords("Name Frost Bolt"));
           Name.Add("Stone Golem",Words.GetWords("Name Summon Stone Golem"));
           Name.Add("Fire Meteor",Words.GetWords("Name Meteor"));
           Name.Add("Zombie Army",Words.GetWords("Name Dark Army"));
           Name.Add("Water Ball",Words.GetWords("Name Fountain Of Life"));
           Name.Add("Fire Golem",Words.GetWords("Name Summon Fire Golem"));
           Name.Add("Ice Aura",Words.GetWords("Name Ice Aura"));
           Name.Add("Beholder",Words.GetWords("Name Summon Beholder"));
           Name.Add("Healing Aura",Words.GetWords("Name Healing Aura"));
           Name.Add("Toxic Smoke",Words.GetWords("Name Toxic Smoke"));
           Name.Add("Ice Golem",Words.GetWords("Name Summon Ice Golem"));
           Name.Add("Healing Rain",Words.GetWords("Name Healing Rain"));
           Name.Add("Burning Earth",Words.GetWords("Name Burning Earth"));
           Name.Add("Dragon",Words.GetWords("Name Summon Dragon"));

    }


    /// <summary>
    /// Uses the same name mapping as AddName, so a spell gets matching name and description
    /// entries.
    /// </summary>
    void AddDiscription()
    {

        Discription.Add("Ice Hammer", Words.GetWords("Discription Ice Hammer"));
        Discription.Add("Dark Ball", Words.GetWords("Discription Poisoned Arrow"));
        Discription.Add("Gift Of Nature", Words.GetWords("Discription Gift Of Nature"));
        Discription.Add("Fire Ball", Words.GetWords("Discription Fire Ball"));
        Discription.Add("Storm", Words.GetWords("Discription Storm"));
        Discription.Add("Frost Bolt", Words.GetWords("Discription Frost Bolt"));
        Discription.Add("Stone Golem", Words.GetWords("Discription Summon Stone Golem"));
        Discription.Add("Fire Meteor", Words.GetWords("Discription Meteor"));
        Discription.Add("Zombie Army", Words.GetWords("Discription Dark Army"));
        Discription.Add("Water Ball", Words.GetWords("Discription Fountain Of Life"));
        Discription.Add("Fire Golem", Words.GetWords("Discription Summon Fire Golem"));
        Discription.Add("Ice Aura", Words.GetWords("Discription Ice Aura"));
        Discription.Add("Beholder", Words.GetWords("Discription Summon Beholder"));
        Discription.Add("Healing Aura", Words.GetWords("Discription Healing Aura"));
        Discription.Add("Toxic Smoke", Words.GetWords("Discription Toxic Smoke"));
        Discription.Add("Ice Golem", Words.GetWords("Discription Summon Ice Golem"));
        Discription.Add("Healing Rain", Words.GetWords("Discription Healing Rain"));
        Discription.Add("Burning Earth", Words.GetWords("Discription Burning Earth"));
        Discription.Add("Dragon", Words.GetWords("Discription Summon Dragon"));
    }
}
