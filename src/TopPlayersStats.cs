/*
 * Every getter and setter is a single PlayerPrefs read or write on a key that Key builds from the
 * slot number and a field name. Nothing is cached here, so each call goes straight to PlayerPrefs.
 * A getter for an entry that was never written returns the default it passes in; the text getters
 * return an empty string.
 */
using UnityEngine;

/// <summary>
/// The fetched top players, kept in PlayerPrefs as GameStats keeps the player's own profile. Each
/// league has eight slots: slot = league * 8 + row.
/// </summary>
public static class TopPlayersStats {

	/// <summary>
	/// Slot 3 with field "Name" gives "Top3Name"; there is no separator between the parts.
	/// </summary>
	static string Key (int slot, string field) { return "Top" + slot + field; }

	public static string GetName (int slot) { return PlayerPrefs.GetString (Key (slot, "Name")); }
	public static string GetUID (int slot) { return PlayerPrefs.GetString (Key (slot, "UID")); }
	public static string GetSide (int slot) { return PlayerPrefs.GetString (Key (slot, "Side")); }
	public static string GetSex (int slot) { return PlayerPrefs.GetString (Key (slot, "Sex")); }
	public static string GetPlace (int slot) { return PlayerPrefs.GetString (Key (slot, "Place")); }
	/// <summary>
	/// Uses the same "Flag" key that SetFlag writes.
	/// </summary>
	public static string GetFlags (int slot) { return PlayerPrefs.GetString (Key (slot, "Flag")); }
	/// <summary>
	/// Gives 0 for a slot whose rating was never stored.
	/// </summary>
	public static float GetRating (int slot) { return PlayerPrefs.GetFloat (Key (slot, "Rating"), 0); }
	/// <summary>
	/// An empty slot reloads as GameStats.GetReloadMana does for a player with no rating.
	/// </summary>
	public static float GetReloadMana (int slot) { return PlayerPrefs.GetFloat (Key (slot, "ReloadMana"), 0.2f); }
	/// <summary>
	/// 0 for a spell the player has not got.
	/// </summary>
	public static int GetSpell_Level (int slot, string Spell_Name) { return PlayerPrefs.GetInt (Key (slot, Spell_Name + "Level"), 0); }

	public static void SetName (int slot, string value) { PlayerPrefs.SetString (Key (slot, "Name"), value); }
	public static void SetDeviceID (int slot, string value) { PlayerPrefs.SetString (Key (slot, "DeviceID"), value); }
	public static void SetUID (int slot, string value) { PlayerPrefs.SetString (Key (slot, "UID"), value); }
	public static void SetSide (int slot, string value) { PlayerPrefs.SetString (Key (slot, "Side"), value); }
	public static void SetSex (int slot, string value) { PlayerPrefs.SetString (Key (slot, "Sex"), value); }
	public static void SetPlace (int slot, string value) { PlayerPrefs.SetString (Key (slot, "Place"), value); }
	public static void SetFlag (int slot, string value) { PlayerPrefs.SetString (Key (slot, "Flag"), value); }
	public static void SetLevel (int slot, int value) { PlayerPrefs.SetInt (Key (slot, "Level"), value); }
	public static void SetRating (int slot, float value) { PlayerPrefs.SetFloat (Key (slot, "Rating"), value); }
	public static void SetExperience (int slot, float value) { PlayerPrefs.SetFloat (Key (slot, "Experience"), value); }
	/// <summary>
	/// The win, lose and fight counts are stored as floats under WinCount, LoseCount and PlayCount,
	/// so the key text differs from the method names.
	/// </summary>
	public static void SetWin (int slot, float value) { PlayerPrefs.SetFloat (Key (slot, "WinCount"), value); }
	public static void SetLose (int slot, float value) { PlayerPrefs.SetFloat (Key (slot, "LoseCount"), value); }
	public static void SetFight (int slot, float value) { PlayerPrefs.SetFloat (Key (slot, "PlayCount"), value); }
	public static void SetSilver (int slot, float value) { PlayerPrefs.SetFloat (Key (slot, "Silver"), value); }
	public static void SetGold (int slot, float value) { PlayerPrefs.SetFloat (Key (slot, "Gold"), value); }
	public static void SetReloadMana (int slot, float value) { PlayerPrefs.SetFloat (Key (slot, "ReloadMana"), value); }
	public static void SetSpell_Level (int slot, string Spell_Name, int value) { PlayerPrefs.SetInt (Key (slot, Spell_Name + "Level"), value); }
	/// <summary>
	/// Card counts are floats under the spell name plus "CurrentCards", while levels are ints under
	/// the spell name plus "Level". For example, slot 0's "Fire Ball" cards go to "Top0Fire
	/// BallCurrentCards".
	/// </summary>
	public static void SetSpell_Card (int slot, string Spell_Name, float value) { PlayerPrefs.SetFloat (Key (slot, Spell_Name + "CurrentCards"), value); }
}
