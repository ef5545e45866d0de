/*
 * Static tables about the nineteen spells, keyed by the names in Magic: display names and
 * descriptions shared with CardsDictinary, an icon sprite for each spell, and a separate list of
 * six hint texts.
 */
using System.Collections.Generic;

public static class PossibleMagic {
	/// <summary>
	/// Order matters: BotClass takes this same array as its Spell list and matches the bot file's
	/// spell levels to it by position, so a change here also changes the array BotClass holds.
	/// </summary>
	public static string[] Magic = new string[] {
		"Ice Hammer", "Dark Ball", "Gift Of Nature", "Fire Ball", "Storm", "Frost Bolt", "Stone Golem",
		"Fire Meteor", "Zombie Army", "Water Ball", "Fire Golem", "Ice Aura", "Beholder", "Healing Aura",
		"Toxic Smoke", "Ice Golem", "Healing Rain", "Burning Earth", "Dragon"
	};

	// The same tables that CardsDictinary fills.
	public static Dictionary<string,string> Name = CardsDictinary.Name;
	public static Dictionary<string,string> Discription = CardsDictinary.Discription;

	/// <summary>
	/// Each name in Magic has an icon key here; looking up a name missing from this table with the
	/// indexer would throw KeyNotFoundException.
	/// </summary>
	public static Dictionary<string,string> Icon = new Dictionary<string,string> {
		{"Ice Hammer", "icon_ice_hummer"}, {"Dark Ball", "icon_dark_energy"}, {"Gift Of Nature", "icon_gift_of_nature"},
		{"Fire Ball", "icon_fireball"}, {"Storm", "icon_storm"}, {"Frost Bolt", "icon_ice_ball"},
		{"Stone Golem", "icon_golem_earth"}, {"Fire Meteor", "icon_meteor"}, {"Zombie Army", "icon_zombie_army"},
		{"Water Ball", "icon_water_ball"}, {"Fire Golem", "icon_golem_fire"}, {"Ice Aura", "icon_ice_aura"},
		{"Beholder", "icon_beholder"}, {"Healing Aura", "icon_healing_aura"}, {"Toxic Smoke", "icon_toxic_smoke"},
		{"Ice Golem", "icon_golem_ice"}, {"Healing Rain", "icon_healing_rain"}, {"Burning Earth", "icon_burning_earth"},
		{"Dragon", "icon_dragon"}
	};

	/// <summary>
	/// Six hint lines, a plain list with no link to the spell names.
	/// </summary>
	public static string[] HintText = new string[] {
		"Drag a spell card onto the battlefield to cast it.",
		"Every spell costs mana, and mana refills over time.",
		"Collect cards from chests to upgrade your spells.",
		"Summoned creatures fight for you until they fall.",
		"Heal your buildings before the enemy destroys them.",
		"Win battles to raise your rating and climb the leagues."
	};
}
