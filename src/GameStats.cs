/*
 * Persists the player's profile, currencies, combat record, spell progress, achievements and
 * cooldowns in PlayerPrefs through static get/set pairs, each keyed by a fixed string or by a
 * spell name plus a suffix. Getters return a built-in default when a key has never been written,
 * so a fresh install starts from those values. Some values are computed on read instead of stored:
 * draws from the fight, win and loss counts, total force from the spell levels, and the mana
 * reload factor from rating. Static events let other components react: SetSilver raises
 * RewiewEvent, and AddGoldVoid and RemoveGoldVoid forward to the gold events.
 */
using UnityEngine;

public class GameStats {

    public delegate void RewiewDelegate ();
    public delegate void AddGoldRewiewDelegate (Vector3 vecvalue,float value);
    public delegate void RemoveGoldRewiewDelegate ();


    /// <summary>
    /// Each event starts with an empty handler, so raising it with no subscribers calls that
    /// handler instead of throwing a null reference; components such as GoldScale add and remove
    /// their own handlers on top of it.
    /// </summary>
    public static event RewiewDelegate RewiewEvent = delegate() { };
    public static event RewiewDelegate DataRewiewerEvent = delegate() { };
    public static event AddGoldRewiewDelegate AddGoldRewiewEvent = delegate(Vector3 a,float b) { };
    public static event RemoveGoldRewiewDelegate RemoveGoldRewiewEvent = delegate() { };

    /// <summary>
    /// Only raises AddGoldRewiewEvent with the position and amount; the stored gold total is not
    /// changed here, SetGold does that.
    /// </summary>
    public static void AddGoldVoid (Vector3 vecvalue,float value) {  AddGoldRewiewEvent (vecvalue,value); }
    public static void RemoveGoldVoid () {  RemoveGoldRewiewEvent (); }

    /// <summary>
    /// ApplyScore and Market are kept as text with defaults "True" and "iOS", so callers compare
    /// strings rather than booleans.
    /// </summary>
    public static string GetApplyScore () { return PlayerPrefs.GetString ("ApplyScore","True"); }
    public static string GetMarket () { return PlayerPrefs.GetString ("Market","iOS"); }
    public static void SetMarket (string value) { PlayerPrefs.SetString ("Market",value); }

    /// <summary>
    /// Rewiew and DataRewiewer only raise their events; RewiewEvent is also raised by SetSilver.
    /// </summary>
    public static void Rewiew () { RewiewEvent (); }
    public static void DataRewiewer () { DataRewiewerEvent (); }

    
    /// <summary>
    /// When no ID has been saved, the device's own unique identifier is returned but not written,
    /// so only SetDeviceID makes a value stick.
    /// </summary>
    public static string GetDeviceID () { return PlayerPrefs.GetString ("DeviceID",SystemInfo.deviceUniqueIdentifier); }
    public static string GetUID () { return PlayerPrefs.GetString ("UID"); }

    public static string Get_Inner_Id () {return PlayerPrefs.GetString ("Inner_ID","ios.000000.app-store"); }
    public static void Set_Inner_Id (string value) { PlayerPrefs.SetString ("Inner_ID",value); }


    public static string GetName () {return PlayerPrefs.GetString ("YourName","You"); }
    public static int GetLevel () {return PlayerPrefs.GetInt ("YourLevel",1); }
    /// <summary>
    /// Maps rating to a reload factor in four bands, reading the rating again at each comparison;
    /// rating 700 or more gives 1.0, and zero or below gives 0.2.
    /// </summary>
    public static float GetReloadMana () 
    {
        float value = 0.0f;
        if (GetRating () >= 700) {
            value = 1.0f;
        }
        else
        if (GetRating () > 230 && GetRating () < 700) {
            // Rating is a float, so this step is continuous: 530 gives (300/30)*0.01+0.6 = 0.7,
            // and just under 700 gives about 0.757 before the jump to 1.0.
            value = ((GetRating () - 230) / 30) * 0.01f + 0.6f;
        }
        else
        if (GetRating () > 0 && GetRating () <= 230) {
            // Rating 130 gives (100/20)*0.04+0.2 = 0.4 and 230 gives 0.6, which meets the next
            // band; because the offset is 30, ratings between 0 and 30 give less than 0.2, e.g. 10
            // gives 0.16.
            value = ((GetRating () - 30) / 20) * 0.04f + 0.2f;
        }
        else 
            value = 0.2f;
        
        return value;

    }
    public static float GetExperience () {return PlayerPrefs.GetFloat ("YourExperience",0); }

    public static string GetDailyChestCoolDown () {return PlayerPrefs.GetString ("CooldownForChest"); }
    public static string GetBattleCoolDown () {return PlayerPrefs.GetString ("Cooldown"); }


    /// <summary>
    /// A new player's rating is 0, which GetReloadMana maps to 0.2.
    /// </summary>
    public static float GetRating () { return PlayerPrefs.GetFloat ("Rating",0); }

    public static float GetGold () { return PlayerPrefs.GetFloat ("Gold",10); }
    public static float GetSilver () { return PlayerPrefs.GetFloat ("Silver",700); }
    
    public static string GetSex () { return PlayerPrefs.GetString ("Sex","Male"); }
    public static string GetSide () { return PlayerPrefs.GetString ("Side","Light"); }
    public static float GetWin () { return PlayerPrefs.GetFloat ("WinCount",0); }
    public static float GetLose () { return PlayerPrefs.GetFloat ("LoseCount",0); }
    /// <summary>
    /// Draws are not stored: they are PlayCount minus wins and losses, so 10 fights with 4 wins and
    /// 3 losses give 3, and this holds only while SetFight, SetWin and SetLose are kept in step.
    /// </summary>
    public static float GetDraw () { return PlayerPrefs.GetFloat ("PlayCount",0) - (PlayerPrefs.GetFloat ("LoseCount",0) + PlayerPrefs.GetFloat ("WinCount",0)); }
    public static float GetFight () { return PlayerPrefs.GetFloat ("PlayCount",0); }
    
    /// <summary>
    /// Sums the current level of every spell in PossibleMagic.Magic; spells never upgraded count at
    /// their SpellParser.BaseLevel default, so the total changes whenever SetSpell_Level writes.
    /// </summary>
    public static int GetForce () 
    { 
        int force = 0;
        
        for (int i = 0; i < PossibleMagic.Magic.Length; i++)
        {
            force += GetSpell_Level (PossibleMagic.Magic [i]);
            
        }
        return force;
    }

    /// <summary>
    /// Keys are the spell name plus a suffix, so a spell named X is stored under "XLevel" and
    /// "XCurrentCards"; the base tables supply the value until the first write.
    /// </summary>
    public static int GetSpell_Level (string Spell_Name) { return PlayerPrefs.GetInt (Spell_Name + "Level", SpellParser.BaseLevel [Spell_Name]); }
    public static float GetSpell_Card (string Spell_Name) { return PlayerPrefs.GetFloat (Spell_Name + "CurrentCards", SpellParser.BaseCurrentCards [Spell_Name]); }

    //******************************************************************************
    
    public static void SetReloadMana (float value) {  PlayerPrefs.SetFloat ("ReloadMana",value); }
    
    public static void SetDeviceID (string newvalue) {  PlayerPrefs.SetString ("DeviceID",newvalue); }
    public static void SetUID (string newvalue) {  PlayerPrefs.SetString ("UID",newvalue); }
    public static void SetName (string newvalue) {  PlayerPrefs.SetString ("YourName",newvalue); }
    /// <summary>
    /// The cap tests the stored level, not the new one: from 49 a call with 55 stores 55, and the
    /// next call, seeing 55, stores 50 whatever is passed.
    /// </summary>
    public static void SetLevel (int newvalue) { 
        if (PlayerPrefs.GetInt ("YourLevel",1) <50) {
     	   PlayerPrefs.SetInt ("YourLevel",newvalue); 
        }
        else  { PlayerPrefs.SetInt ("YourLevel",50); }
    }

    public static void SetExperience (float newvalue) { PlayerPrefs.SetFloat ("YourExperience",newvalue); }

    public static void SetRating (float newvalue) {
        PlayerPrefs.SetFloat ("Rating",newvalue);  }
    
    public static void SetGold (float newvalue) {  PlayerPrefs.SetFloat ("Gold",newvalue); }
    /// <summary>
    /// Silver is the only setter that raises RewiewEvent, which makes listeners such as GoldScale
    /// pulse their label.
    /// </summary>
    public static void SetSilver (float newvalue) {  PlayerPrefs.SetFloat ("Silver",newvalue); Rewiew (); }
                                                                                                
    public static void SetSex (string newvalue) { PlayerPrefs.SetString ("Sex",newvalue); }
    public static void SetSide (string newvalue) { PlayerPrefs.SetString ("Side",newvalue); }
    public static void SetWin (float newvalue) { PlayerPrefs.SetFloat ("WinCount",newvalue); }
    public static void SetLose (float newvalue) { PlayerPrefs.SetFloat ("LoseCount",newvalue); }
    public static void SetFight (float newvalue) { PlayerPrefs.SetFloat ("PlayCount",newvalue); }

    public static void SetSpell_Level (string Spell_Name, int newvalue) { 
        // Same guard as SetLevel: the check is on the old value, so a spell at 50 stays at 50.
        if (PlayerPrefs.GetInt (Spell_Name + "Level", SpellParser.BaseLevel [Spell_Name]) < 50) {
        	PlayerPrefs.SetInt (Spell_Name + "Level", newvalue);
    	}
        else  {PlayerPrefs.SetInt (Spell_Name + "Level", 50); }
    }
    public static void SetSpell_Card (string Spell_Name, float newvalue) { PlayerPrefs.SetFloat (Spell_Name + "CurrentCards", newvalue); }

    // Applyscore
    //******************************************************************************
    public static void SetApplyScore (string value) { PlayerPrefs.SetString ("ApplyScore",value); }
    //******************************************************************************



    // Ачивки
    //******************************************************************************
    public static float GetAchieveKill () { return PlayerPrefs.GetFloat ("ProgressKill",0); }
    /// <summary>
    /// Each achievement has a float progress value and an int button state, both defaulting to 0
    /// and written independently of each other.
    /// </summary>
    public static void SetAchieveKill (float value) { PlayerPrefs.SetFloat ("ProgressKill",value); } 
    
    public static int GetAchieveKillButton () { return PlayerPrefs.GetInt ("AchieveKillButton",0); }
    public static void SetAchieveKillButton (int value) { PlayerPrefs.SetInt  ("AchieveKillButton",value); } 
    
    public static int GetAchieveDestroyButton () { return PlayerPrefs.GetInt ("AchieveDestroyButton",0); }
    public static void SetAchieveDestroyButton (int value) { PlayerPrefs.SetInt  ("AchieveDestroyButton",value); } 
    
    public static float GetAchieveDestroy () { return PlayerPrefs.GetFloat ("ProgressDestroy",0); }
    public static void SetAchieveDestroy (float value) { PlayerPrefs.SetFloat ("ProgressDestroy",value); } 
    
    public static float GetAchieveSpells () { return PlayerPrefs.GetFloat ("ProgressSpells",0); }
    public static void SetAchieveSpells (float value) { PlayerPrefs.SetFloat ("ProgressSpells",value); } 
    
    public static int GetAchieveSpellsButton () { return PlayerPrefs.GetInt ("AchieveSpellsButton",0); }
    public static void SetAchieveSpellsButton (int value) { PlayerPrefs.SetInt  ("AchieveSpellsButton",value); } 
    
    public static float GetAchieveSummon () { return PlayerPrefs.GetFloat ("ProgressSummon",0); }
    public static void SetAchieveSummon (float value) { PlayerPrefs.SetFloat ("ProgressSummon",value); } 
    
    public static int GetAchieveSummonButton () { return PlayerPrefs.GetInt ("AchieveSummonButton",0); }
    public static void SetAchieveSummonButton (int value) { PlayerPrefs.SetInt  ("AchieveSummonButton",value); } 

    public static float GetAchieveSilver () { return PlayerPrefs.GetFloat ("ProgressSilver",0); }
    public static void SetAchieveSilver (float value) { PlayerPrefs.SetFloat ("ProgressSilver",value); } 
    
    public static int GetAchieveSilverButton () { return PlayerPrefs.GetInt ("AchieveSilverButton",0); }
    public static void SetAchieveSilverButton (int value) { PlayerPrefs.SetInt  ("AchieveSilverButton",value); } 

    public static float GetAchieveGold () { return PlayerPrefs.GetFloat ("ProgressGold",0); }
    public static void SetAchieveGold (float value) { PlayerPrefs.SetFloat ("ProgressGold",value); } 
    
    public static int GetAchieveGoldButton () { return PlayerPrefs.GetInt ("AchieveGoldButton",0); }
    public static void SetAchieveGoldButton (int value) { PlayerPrefs.SetInt  ("AchieveGoldButton",value); } 

    public static float GetAchieveOnlyWin () { return PlayerPrefs.GetFloat ("ProgressOnlyWin",0); }
    public static void SetAchieveOnlyWin (float value) { PlayerPrefs.SetFloat ("ProgressOnlyWin",value); } 
    
    public static int GetAchieveOnlyWinButton () { return PlayerPrefs.GetInt ("AchieveOnlyWinButton",0); }
    public static void SetAchieveOnlyWinButton (int value) { PlayerPrefs.SetInt  ("AchieveOnlyWinButton",value); } 
    //******************************************************************************

    public static void SetDailyChestCoolDown (string value) { PlayerPrefs.SetString ("CooldownForChest",value); }
    /// <summary>
    /// Both cooldowns are stored and returned as given, with no parsing in this class.
    /// </summary>
    public static void SetBattleCoolDown (string value) { PlayerPrefs.SetString ("Cooldown",value); }


    /// <summary>
    /// A player with no saved value has 5 battles.
    /// </summary>
    public static float GetBattles () { return PlayerPrefs.GetFloat ("Battles",5); }
    public static void SetBattles (float newbattles) { PlayerPrefs.SetFloat ("Battles",newbattles); }
}
