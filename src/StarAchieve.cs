/*
 * Marks claimed tiers on three star sprites for the achievement type read from the linked
 * AchieveObject. It does this at Start and on every MenuAgregator.CallAchieveEvent, and
 * unsubscribes in OnDestroy.
 */
using UnityEngine;

public class StarAchieve : MonoBehaviour {
	private Achievements Achive;
	public AchieveObject Achieve;
	/// <summary>
	/// Exactly three sprites must be assigned, since indices 0 to 2 are written on every call.
	/// </summary>
	public UISprite[] star = new UISprite[3];
	// Use this for initialization
	void Start () 
	{
		Achive = Achieve.Achive;
		Call ();
		MenuAgregator.CallAchieveEvent += Call;
	}
	
	void OnDestroy ()
	{
		MenuAgregator.CallAchieveEvent -= Call;
	}

	void Call ()
	{
		switch (Achive)
		{
		case Achievements.KillNEnemies:
			// The loop fills from star[0] upward. With a button value of 1, only i = 2 passes 2 >
			// 1, so star[0] gets "star_2" and star[1] and star[2] get "star_1". A value of 2 marks
			// star[0] and star[1].
			for (int i = 0; i < 3; i++)
			{
				if (i > 2 - GameStats.GetAchieveKillButton ())
				{
					star [2 - i].spriteName = "star_2";
				}
				else
				{
					star [2 - i].spriteName = "star_1";
				}
			}
			break;
		case Achievements.DestroyNBuildings:
			// Values at or below 0 leave all three on "star_1", and values of 3 or more turn all
			// three to "star_2".
			for (int i = 0; i < 3; i++)
			{
				if (i > 2 - GameStats.GetAchieveDestroyButton ())
				{
					star [2 - i].spriteName = "star_2";
				}
				else
				{
					star [2 - i].spriteName = "star_1";
				}
			}
			break;
		case Achievements.CastNSpells:
			for (int i = 0; i < 3; i++)
			{
				if (i > 2 - GameStats.GetAchieveSpellsButton ())
				{
					star [2 - i].spriteName = "star_2";
				}
				else
				{
					star [2 - i].spriteName = "star_1";
				}
			}
			break;
		case Achievements.SummonNCreatures:
			for (int i = 0; i < 3; i++)
			{
				if (i > 2 - GameStats.GetAchieveSummonButton ())
				{
					star [2 - i].spriteName = "star_2";
				}
				else
				{
					star [2 - i].spriteName = "star_1";
				}
			}
			break;
		case Achievements.EarnNSilver:
			for (int i = 0; i < 3; i++)
			{
				if (i > 2 - GameStats.GetAchieveSilverButton ())
				{
					star [2 - i].spriteName = "star_2";
				}
				else
				{
					star [2 - i].spriteName = "star_1";
				}
			}
			break;
		case Achievements.EarnNGold:
			for (int i = 0; i < 3; i++)
			{
				if (i > 2 - GameStats.GetAchieveGoldButton ())
				{
					star [2 - i].spriteName = "star_2";
				}
				else
				{
					star [2 - i].spriteName = "star_1";
				}
			}
			break;
		case Achievements.WinNTimesWithoutASingleLose:
			for (int i = 0; i < 3; i++)
			{
				if (i > 2 - GameStats.GetAchieveOnlyWinButton ())
				{
					star [2 - i].spriteName = "star_2";
				}
				else
				{
					star [2 - i].spriteName = "star_1";
				}
			}
			break;
		// Unlisted Achievements values use the kill button value.
		default:
			for (int i = 0; i < 3; i++)
			{
				if (i > 2 - GameStats.GetAchieveKillButton ())
				{
					star [2 - i].spriteName = "star_2";
				}
				else
				{
					star [2 - i].spriteName = "star_1";
				}
			}
			break;
		}
	}
	
}
