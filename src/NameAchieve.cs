/*
 * Keeps this object's UILabel in step with achievement progress. Start copies the type from the
 * linked AchieveObject, fills the label once and subscribes Call to
 * MenuAgregator.CallAchieveEvent, and OnDestroy removes it. Each case reads a count and a
 * claimed-button value from GameStats and picks one of three names from that type's table in
 * AchieveInformation.
 */
using UnityEngine;

/// <summary>
/// Shows the tier name of one achievement from its progress count and how many tiers have been
/// claimed, by the same rule as DiscriptionAchieve and GoldAchieve.
/// </summary>
public class NameAchieve : MonoBehaviour {
	private Achievements Achive;
	public AchieveObject Achieve;

	// Use this for initialization
	void Start () 
	{
		// Read once, so Achieve must be assigned in the inspector or this line throws.
		Achive = Achieve.Achive;
		Call ();
		MenuAgregator.CallAchieveEvent += Call;

	}

	void OnDestroy ()
	{
		// Without this, the static event would keep invoking Call on a destroyed component.
		MenuAgregator.CallAchieveEvent -= Call;
	}
	
	void Call ()
	{
		// With the count in tier n (Count[n] <= count < Count[n+1]), Name[n] shows while the
		// claimed-button value is n, otherwise Name[n+1]; a lower tier passed unclaimed shows first,
		// as AchieveButton pays it first; under Count[0] gives Name[0].
		switch (Achive)
		{
		case Achievements.KillNEnemies:
			// With thresholds of 10, 50 and 100, 5 kills, or any count with a button value of 0,
			// gives Name[0]. By contrast, 60 kills with value 1 fails this test and continues.
			if (GameStats.GetAchieveKill () < AchieveInformation.KillNEnemiesCount [0] || GameStats.GetAchieveKillButton () == 0)
			{

				// This object must carry a UILabel, which is fetched again on every write.
				gameObject.GetComponent<UILabel> ().text = AchieveInformation.KillNEnemiesName[0];
				
			}
			else if (GameStats.GetAchieveKill () < AchieveInformation.KillNEnemiesCount [1] || GameStats.GetAchieveKillButton () < 2)
			{

				// Reached once a tier is claimed and the count is past Count[0]. 30 kills with
				// value 2 stay here because 30 is below Count[1], and 60 kills with value 1 stay
				// because fewer than two tiers are claimed.
				gameObject.GetComponent<UILabel> ().text = AchieveInformation.KillNEnemiesName[1];
				
			}
			else if (GameStats.GetAchieveKill () >= AchieveInformation.KillNEnemiesCount [1])
			{
				
				// Reached only with the count at or above Count[1] and at least two tiers claimed,
				// so the top name shows even past Count[2]. Unlike GoldAchieve, Count[2] is not
				// consulted here.
				gameObject.GetComponent<UILabel> ().text = AchieveInformation.KillNEnemiesName[2];
				
			}
			break;
		case Achievements.DestroyNBuildings:
			// The same rule applies to buildings destroyed, so 60 destroyed with a button value of
			// 2 gives DestroyNBuildingsName[2].
			if (GameStats.GetAchieveDestroy () < AchieveInformation.DestroyNBuildingsCount [0] || GameStats.GetAchieveDestroyButton () == 0)
			{

				gameObject.GetComponent<UILabel> ().text = AchieveInformation.DestroyNBuildingsName[0];
				
			}
			else if (GameStats.GetAchieveDestroy () < AchieveInformation.DestroyNBuildingsCount [1] || GameStats.GetAchieveDestroyButton () < 2)
			{

				gameObject.GetComponent<UILabel> ().text = AchieveInformation.DestroyNBuildingsName[1];
				
			}
			else if (GameStats.GetAchieveDestroy () >= AchieveInformation.DestroyNBuildingsCount [1])
			{

				gameObject.GetComponent<UILabel> ().text = AchieveInformation.DestroyNBuildingsName[2];
				
			}
			break;
		case Achievements.CastNSpells:
			// Casts use CastNSpellsCount and the spells button value, and a value of 3 or more
			// still shows Name[2].
			if (GameStats.GetAchieveSpells () < AchieveInformation.CastNSpellsCount [0] || GameStats.GetAchieveSpellsButton () == 0)
			{

				gameObject.GetComponent<UILabel> ().text = AchieveInformation.CastNSpellsName[0];
				
			}
			else if (GameStats.GetAchieveSpells () < AchieveInformation.CastNSpellsCount [1] || GameStats.GetAchieveSpellsButton () < 2)
			{

				gameObject.GetComponent<UILabel> ().text = AchieveInformation.CastNSpellsName[1];
				
			}
			else if (GameStats.GetAchieveSpells () >= AchieveInformation.CastNSpellsCount [1])
			{
				
				gameObject.GetComponent<UILabel> ().text = AchieveInformation.CastNSpellsName[2];
				
			}
			break;
		case Achievements.SummonNCreatures:
			// Summons follow the same three-way choice against SummonNCreaturesCount.
			if (GameStats.GetAchieveSummon () < AchieveInformation.SummonNCreaturesCount [0] || GameStats.GetAchieveSummonButton () == 0)
			{

				gameObject.GetComponent<UILabel> ().text = AchieveInformation.SummonNCreaturesName[0];
				
			}
			else if (GameStats.GetAchieveSummon () < AchieveInformation.SummonNCreaturesCount [1] || GameStats.GetAchieveSummonButton () < 2)
			{

				gameObject.GetComponent<UILabel> ().text = AchieveInformation.SummonNCreaturesName[1];
				
			}
			else if (GameStats.GetAchieveSummon () >= AchieveInformation.SummonNCreaturesCount [1])
			{

				gameObject.GetComponent<UILabel> ().text = AchieveInformation.SummonNCreaturesName[2];
				
			}
			break;
		case Achievements.EarnNSilver:
			// Silver earned picks from EarnNSilverName by the same tests.
			if (GameStats.GetAchieveSilver () < AchieveInformation.EarnNSilverCount [0] || GameStats.GetAchieveSilverButton () == 0)
			{

				gameObject.GetComponent<UILabel> ().text = AchieveInformation.EarnNSilverName[0];
				
			}
			else if (GameStats.GetAchieveSilver () < AchieveInformation.EarnNSilverCount [1] || GameStats.GetAchieveSilverButton () < 2)
			{

				gameObject.GetComponent<UILabel> ().text = AchieveInformation.EarnNSilverName[1];
				
			}
			else if (GameStats.GetAchieveSilver () >= AchieveInformation.EarnNSilverCount [1])
			{

				gameObject.GetComponent<UILabel> ().text = AchieveInformation.EarnNSilverName[2];
				
			}
			break;
		case Achievements.EarnNGold:
			// Gold earned is compared with EarnNGoldCount, which is separate from the Gold reward
			// table.
			if (GameStats.GetAchieveGold () < AchieveInformation.EarnNGoldCount [0] || GameStats.GetAchieveGoldButton () == 0)
			{

				gameObject.GetComponent<UILabel> ().text = AchieveInformation.EarnNGoldName[0];
				
			}
			else if (GameStats.GetAchieveGold () < AchieveInformation.EarnNGoldCount [1] || GameStats.GetAchieveGoldButton () < 2)
			{

				gameObject.GetComponent<UILabel> ().text = AchieveInformation.EarnNGoldName[1];
				
			}
			else if (GameStats.GetAchieveGold () >= AchieveInformation.EarnNGoldCount [1])
			{

				gameObject.GetComponent<UILabel> ().text = AchieveInformation.EarnNGoldName[2];
				
			}
			break;
		case Achievements.WinNTimesWithoutASingleLose:
			// The unbroken win count chooses among WinNTimesWithoutASingleLoseName.
			if (GameStats.GetAchieveOnlyWin () < AchieveInformation.WinNTimesWithoutASingleLoseCount [0] || GameStats.GetAchieveOnlyWinButton () == 0)
			{

				gameObject.GetComponent<UILabel> ().text = AchieveInformation.WinNTimesWithoutASingleLoseName[0];
				
			}
			else if (GameStats.GetAchieveOnlyWin () < AchieveInformation.WinNTimesWithoutASingleLoseCount [1] || GameStats.GetAchieveOnlyWinButton () < 2)
			{

				gameObject.GetComponent<UILabel> ().text = AchieveInformation.WinNTimesWithoutASingleLoseName[1];
				
			}
			else if (GameStats.GetAchieveOnlyWin () >= AchieveInformation.WinNTimesWithoutASingleLoseCount [1])
			{

				gameObject.GetComponent<UILabel> ().text = AchieveInformation.WinNTimesWithoutASingleLoseName[2];
				
			}
			break;
		default:
			// Any unlisted Achievements value falls back to the kill counts and kill names.
			if (GameStats.GetAchieveKill () < AchieveInformation.KillNEnemiesCount [0] || GameStats.GetAchieveKillButton () == 0)
			{
				
				gameObject.GetComponent<UILabel> ().text = AchieveInformation.KillNEnemiesName[0];
				
			}
			else if (GameStats.GetAchieveKill () < AchieveInformation.KillNEnemiesCount [1] || GameStats.GetAchieveKillButton () < 2)
			{
				
				gameObject.GetComponent<UILabel> ().text = AchieveInformation.KillNEnemiesName[1];
				
			}
			else if (GameStats.GetAchieveKill () >= AchieveInformation.KillNEnemiesCount [1])
			{
				
				gameObject.GetComponent<UILabel> ().text = AchieveInformation.KillNEnemiesName[2];
				
			}
			break;
		}
	}
	
}
