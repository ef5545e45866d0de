/*
 * Drives the enemy bot's spell casting. Start skips everything during the first two fights.
 * Otherwise it builds the lookup tables and collects, in PossibleMagic.Magic order, the spells the
 * chosen rated player has at a level above zero. Call picks one of the first three spells at
 * random. ManaRegen waits until the enemy has enough mana, casts the spell through BotMagicClass,
 * pays for it, moves it to the end of the lists and calls Call again. The loop therefore keeps
 * running for the object's lifetime.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class BotDictinaryAvailable : MonoBehaviour
{
    /// <summary>
    /// Start sets this to true when fewer than 2 fights have been played. A true value stops the
    /// bot from casting at all.
    /// </summary>
    public bool Tutorial = false;
    /// <summary>
    /// LevelMagic and NameMagic are parallel lists, so the same index refers to the same spell in
    /// both. Their order is the casting rotation.
    /// </summary>
    private List<int> LevelMagic = new List<int>();
    private List<string> NameMagic = new List<string>();
    /// <summary>
    /// These arrays mirror the first entries of the lists. With fewer than three spells, the unused
    /// slots are never chosen.
    /// </summary>
    private int[] SelectedLevelMagic = new int[3];
    private string[] SelectedNameMagic = new string[3];

    private int Max;
    private int SelectedIndex;

    /// <summary>
    /// All three tables are keyed by spell name. MagicPlace gives a slot within the spell's type
    /// group, so values repeat across types. CharacterCount gives the number of units summoned, and
    /// it is 0 for spells that summon nothing.
    /// </summary>
    private Dictionary<string, int> MagicPlace = new Dictionary<string, int>();
    private Dictionary<string, TypeMagic> MagicType = new Dictionary<string, TypeMagic>();
    private Dictionary<string, int> CharacterCount = new Dictionary<string, int>();
	void Start ()
    {
        if(GameStats.GetFight() < 2)
        {
            Tutorial = true;
        }
        if (!Tutorial)
        {
            Init();

            for (int i = 0; i < PossibleMagic.Magic.Length; i++)
            {

                if (TopPlayersStats.GetSpell_Level(TableRatingInformation.NumberOfEnemy, PossibleMagic.Magic[i]) > 0)
                {
                    LevelMagic.Add(TopPlayersStats.GetSpell_Level(TableRatingInformation.NumberOfEnemy, PossibleMagic.Magic[i]));
                    NameMagic.Add(PossibleMagic.Magic[i]);
                }
            }
            // With no known spells, Call never runs and the bot never casts.
            if (NameMagic.Count > 0) Call();
        }

    }

    void Call()
    {
        // Only the first three spells are candidates. For example, with [A, B, C, D], casting B
        // rotates the list to [A, C, D, B], so the next pick is from A, C or D.
        if (NameMagic.Count > 2)
        {
            for (int i = 0; i < SelectedLevelMagic.Length; i++)
            {
                SelectedNameMagic[i] = NameMagic[i];
                SelectedLevelMagic[i] = LevelMagic[i];
            }
            // The integer Random.Range excludes its upper bound, so this gives 0 to 2.
            SelectedIndex = Random.Range(0, SelectedLevelMagic.Length);
        }
        else {
            for (int i = 0; i < NameMagic.Count; i++)
            {
                SelectedNameMagic[i] = NameMagic[i];
                SelectedLevelMagic[i] = LevelMagic[i];
            }
            SelectedIndex = Random.Range(0, NameMagic.Count);
        }
        // The index is passed along so the coroutine can rotate the lists at that position. This
        // works because the Selected arrays match the first list entries.
        StartCoroutine(ManaRegen(SelectedNameMagic[SelectedIndex], SpellParser.Mana[SelectedNameMagic[SelectedIndex]], SelectedIndex));
    }


    IEnumerator ManaRegen(string name, float manacost, int selectedIndex)
    {
        // Checks once per second, so a cast can start up to a second after the mana becomes
        // enough.
        while (ManaCostEnemy.instance.GetMana() < manacost)
        {
            yield return new WaitForSeconds(1);
        }
        // The dictionary lookups throw if PossibleMagic.Magic holds a name that Init did not add.
        BotMagicClass.instance.Create(MagicType[name], MagicPlace[name], CharacterCount[name]);
        ManaCostEnemy.instance.RemoveMana(manacost);
        int castLevel = LevelMagic[selectedIndex];
        LevelMagic.RemoveAt(selectedIndex);
        LevelMagic.Add(castLevel);

        string castName = NameMagic[selectedIndex];
        NameMagic.RemoveAt(selectedIndex);
        NameMagic.Add(castName);
        // Each cast starts a fresh coroutine, so the cycle has no stack depth to grow.
        Call();
    }

   
    /// <summary>
    /// Uses Add, so it must run only once per instance. Every spell name has to appear in all three
    /// tables.
    /// </summary>
    void Init()
    {
        MagicPlace.Add("Ice Hammer", 0);
        MagicPlace.Add("Dark Ball", 1);
        MagicPlace.Add("Frost Bolt", 2);
        MagicPlace.Add("Fire Ball", 3);
        MagicPlace.Add("Fire Meteor", 4);
        MagicPlace.Add("Toxic Smoke", 5);

        MagicPlace.Add("Gift Of Nature", 0);
        MagicPlace.Add("Water Ball", 1);

        MagicPlace.Add("Ice Aura", 0);
        MagicPlace.Add("Storm", 1);
        MagicPlace.Add("Burning Earth", 2);


        MagicPlace.Add("Healing Aura", 0);
        MagicPlace.Add("Healing Rain", 1);


        MagicPlace.Add("Zombie Army", 1);
        MagicPlace.Add("Stone Golem", 0);
        MagicPlace.Add("Fire Golem", 2);
        MagicPlace.Add("Beholder", 3);
        MagicPlace.Add("Ice Golem", 4);
        MagicPlace.Add("Dragon", 5);




        MagicType.Add("Ice Hammer", TypeMagic.BadCast);
        MagicType.Add("Dark Ball", TypeMagic.BadCast);
        MagicType.Add("Frost Bolt", TypeMagic.BadCast);
        MagicType.Add("Fire Ball", TypeMagic.BadCast);
        MagicType.Add("Fire Meteor",TypeMagic.BadCast);
        MagicType.Add("Toxic Smoke", TypeMagic.BadCast);

        MagicType.Add("Gift Of Nature", TypeMagic.GoodCast);
        MagicType.Add("Water Ball", TypeMagic.GoodCast);


        MagicType.Add("Ice Aura", TypeMagic.BadMagicOnEarth);
        MagicType.Add("Storm",TypeMagic.BadMagicOnEarth);
        MagicType.Add("Burning Earth",TypeMagic.BadMagicOnEarth);


        MagicType.Add("Healing Aura",TypeMagic.GoodMagicOnEarth);
        MagicType.Add("Healing Rain", TypeMagic.GoodMagicOnEarth);


        MagicType.Add("Zombie Army", TypeMagic.CharacterOnEarth);
        MagicType.Add("Stone Golem",TypeMagic.CharacterOnEarth);
        MagicType.Add("Fire Golem", TypeMagic.CharacterOnEarth);
        MagicType.Add("Beholder", TypeMagic.CharacterOnEarth);

        MagicType.Add("Ice Golem", TypeMagic.CharacterOnEarth);
        MagicType.Add("Dragon",TypeMagic.CharacterOnEarth);

        CharacterCount.Add("Ice Hammer", 0);
        CharacterCount.Add("Dark Ball", 0);
        CharacterCount.Add("Frost Bolt", 0);
        CharacterCount.Add("Fire Ball", 0);
        CharacterCount.Add("Fire Meteor", 0);
        CharacterCount.Add("Toxic Smoke", 0);

        CharacterCount.Add("Gift Of Nature", 0);
        CharacterCount.Add("Water Ball", 0);


        CharacterCount.Add("Ice Aura",0);
        CharacterCount.Add("Storm",0);
        CharacterCount.Add("Burning Earth",0);


        CharacterCount.Add("Healing Aura", 0);
        CharacterCount.Add("Healing Rain", 0);

        // Zombie Army is the only entry that summons more than one unit (5).
        CharacterCount.Add("Zombie Army", 5);
        CharacterCount.Add("Stone Golem", 1);
        CharacterCount.Add("Fire Golem",1);
        CharacterCount.Add("Beholder",1);

        CharacterCount.Add("Ice Golem", 1);
        CharacterCount.Add("Dragon", 1);
    }
}
