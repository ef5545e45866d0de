/*
 * Static achievement tables: each goal pairs a threshold array with a name array of the same
 * length, so index i of a Count array is the target for the title at index i of its Name array.
 * Every goal has three tiers in ascending order. Titles go through Words.GetWords inside static
 * field initializers, so they are fetched once, when the type is first initialized, and later
 * reads return those stored strings. Gold has thresholds but no matching name array.
 */
using UnityEngine;

public class AchieveInformation : MonoBehaviour {
	//=================================================
	public static float[] Gold = new float[]       {10f,       //Скопить

		100f,                 
		1000f,
		};

	//=================================================
	public static float[] KillNEnemiesCount = new float[] {
		100f,
		2500f,
		20000f,
	};
	/// <summary>
	/// Three titles, one per KillNEnemiesCount tier: reaching 100 corresponds to index 0, "Growing
	/// Menace".
	/// </summary>
	public static string[] KillNEnemiesName = new string[] {
		Words.GetWords("Growing Menace"),
		Words.GetWords("Rest in Pieces"),
		Words.GetWords("Overlord of Elements"),
	};
	//=================================================
	public static float[] DestroyNBuildingsCount = new float[] {
		50f,
		500f,
		2500f,
	};
	public static string[] DestroyNBuildingsName = new string[] {
		Words.GetWords("Minor Reconstruction"),
		Words.GetWords("Two Ruined Towers"),
		Words.GetWords("Along Came Grendel"),
	};
	//=================================================
	public static float[] CastNSpellsCount = new float[] {
		100f,
		1000f,
		5000f,
	};
	public static string[] CastNSpellsName = new string[] {
		Words.GetWords("I Put a Spell on You"),
		Words.GetWords("Old Dusty Grimoire"),
		Words.GetWords("Archwizard"),
	};
	//=================================================
	public static float[] SummonNCreaturesCount = new float[] {
		30f,
		300f,
		3000f,
	};
	public static string[] SummonNCreaturesName = new string[] {
		Words.GetWords("My Little Friends"),
		Words.GetWords("Pocket Bestiary"),
		Words.GetWords("Magical Mobilization"),
	};
	//=================================================
	public static float[] EarnNSilverCount = new float[] {
		10000f,
		100000f,
		1000000f,
	};
	/// <summary>
	/// Silver tiers grow by a factor of ten each step: 10000, 100000, 1000000.
	/// </summary>
	public static string[] EarnNSilverName = new string[] {
		Words.GetWords("Decent Reward"),
		Words.GetWords("Precious Metals"),
		Words.GetWords("Silver Mountain"),
	};
	//=================================================
	public static float[] EarnNGoldCount = new float[] {
		300f,
		1000f,
		25000f,
	};
	public static string[] EarnNGoldName = new string[] {
		Words.GetWords("Sack of Coins"),
		Words.GetWords("Philosopher’s Stone"),
		Words.GetWords("Treasures of Gormenghast"),
	};
	//=================================================
	public static float[] WinNTimesWithoutASingleLoseCount = new float[] {
		10f,
		25f,
		50f,
	};
	/// <summary>
	/// Titles for the WinNTimesWithoutASingleLoseCount tiers of 10, 25 and 50.
	/// </summary>
	public static string[] WinNTimesWithoutASingleLoseName = new string[] {
		Words.GetWords("Lucky Beginner"),
		Words.GetWords("There’s More than Random"),
		Words.GetWords("Immortal Hero"),
	};
}
