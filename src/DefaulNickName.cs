/// <summary>
/// Default names for a player who leaves the name field empty, by side and sex.
/// </summary>
public static class DefaulNickName {
	public static string[] LightMan = new string[] { "Paladin", "Lightbringer", "Sunblade", "Dawnkeeper", "Whitestaff" };
	public static string[] LightWoman = new string[] { "Priestess", "Sunflower", "Dawnsinger", "Starlight", "Whitefeather" };
	public static string[] DarkMan = new string[] { "Warlock", "Necromancer", "Shadowblade", "Nightcaller", "Blackstaff" };
	public static string[] DarkWoman = new string[] { "Witch", "Nightshade", "Shadowmoon", "Darkrose", "Ravenqueen" };
}
