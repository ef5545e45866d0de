/*
 * Sets this object's UILabel to the gold reward of the tier the player is currently due, for the
 * achievement type read from the linked AchieveObject. Progress counts and claimed-button values
 * come from GameStats, and thresholds and rewards come from AchieveInformation. Every type uses
 * the same three-entry Gold table. The label is filled once in Start and refreshed whenever
 * MenuAgregator raises CallAchieveEvent.
 */
using UnityEngine;

public class GoldAchieve : MonoBehaviour {
	private Achievements Achive;
	public AchieveObject Achieve;
	// Use this for initialization
	void Start () 
	{
		// The achievement type is read once, so Achieve must be assigned before Start, and later
		// changes to it are not picked up.
		Achive = Achieve.Achive;
		Call ();
		MenuAgregator.CallAchieveEvent += Call;

	}
	
	void OnDestroy ()
	{
		// Removing the handler keeps the static event from calling Call on this destroyed
		// component.
		MenuAgregator.CallAchieveEvent -= Call;
	}

	void Call ()
	{
		// Every case follows one rule: with the count in tier n (Count[n] <= count < Count[n+1]),
		// show Gold[n] while the claimed-button value is n, otherwise Gold[n+1]; a lower tier
		// passed unclaimed is shown first, as AchieveButton pays it first.
		switch (Achive)
		{
		case Achievements.KillNEnemies:
			// Entered while the count is in tier 0, or past it with nothing claimed. With
			// thresholds of 10, 50 and 100, 60 kills and a button value of 0 land here and show
			// Gold[0].
			if (GameStats.GetAchieveKill () >= AchieveInformation.KillNEnemiesCount [0] && (GameStats.GetAchieveKill () < AchieveInformation.KillNEnemiesCount [1] || GameStats.GetAchieveKillButton () < 1))
			{
				if (GameStats.GetAchieveKillButton () == 0)
				{

					// GetComponent is looked up on every write, so this object must carry a
					// UILabel.
					gameObject.GetComponent<UILabel> ().text = AchieveInformation.Gold [0].ToString ();
				}
				else
				{
					
					// A button value of 1 or more here means tier 0 was claimed before the count
					// reached Count[1]. For example, 20 kills with value 1 show the next reward,
					// Gold[1].
					gameObject.GetComponent<UILabel> ().text = AchieveInformation.Gold [1].ToString ();
				}
				
			}
			else if (GameStats.GetAchieveKill () >= AchieveInformation.KillNEnemiesCount [1] && (GameStats.GetAchieveKill () < AchieveInformation.KillNEnemiesCount [2] || GameStats.GetAchieveKillButton () < 2))
			{
				// Reached with the count at or above Count[1] once tier 0 is claimed. With
				// thresholds 10, 50 and 100, 60 kills and value 1 give Gold[1], while 60 kills and
				// value 2 give Gold[2].
				if (GameStats.GetAchieveKillButton () < 2)
				{
					gameObject.GetComponent<UILabel> ().text = AchieveInformation.Gold [1].ToString ();
				}
				else
				{
					gameObject.GetComponent<UILabel> ().text = AchieveInformation.Gold [2].ToString ();
				}
				
			}
			else if (GameStats.GetAchieveKill () >= AchieveInformation.KillNEnemiesCount [2])
			{
				// Only counts at or above Count[2] with two or more tiers claimed arrive here, so
				// 120 kills with a button value of 2 show Gold[2].
				gameObject.GetComponent<UILabel> ().text = AchieveInformation.Gold [2].ToString ();
				
			}
			else
			{
				
				// With non-decreasing thresholds, this branch means the count is still below
				// Count[0], so the first reward is shown as the next goal.
				gameObject.GetComponent<UILabel> ().text = AchieveInformation.Gold [0].ToString ();
				
			}
			break;
		case Achievements.DestroyNBuildings:
			// The same tier rule is applied to buildings destroyed and the destroy button value.
			// For example, 5 destroyed against a first threshold of 10 falls through to Gold[0].
			if (GameStats.GetAchieveDestroy () >= AchieveInformation.DestroyNBuildingsCount [0] && (GameStats.GetAchieveDestroy () < AchieveInformation.DestroyNBuildingsCount [1] || GameStats.GetAchieveDestroyButton () < 1))
			{
				if (GameStats.GetAchieveDestroyButton () == 0) {
					
					gameObject.GetComponent<UILabel> ().text = AchieveInformation.Gold [0].ToString ();
				} else {
					
					gameObject.GetComponent<UILabel> ().text = AchieveInformation.Gold [1].ToString ();
				}
				
			}else if (GameStats.GetAchieveDestroy () >= AchieveInformation.DestroyNBuildingsCount [1] && (GameStats.GetAchieveDestroy () < AchieveInformation.DestroyNBuildingsCount [2] || GameStats.GetAchieveDestroyButton () < 2))
			{
				// With thresholds 10, 50 and 100, 70 destroyed and button value 1 show Gold[1].
				// Once the second tier is claimed (value 2), the same 70 show Gold[2].
				if (GameStats.GetAchieveDestroyButton () < 2) {
					gameObject.GetComponent<UILabel> ().text = AchieveInformation.Gold [1].ToString ();
				} else {
					gameObject.GetComponent<UILabel> ().text = AchieveInformation.Gold [2].ToString ();
				}
				
			}else if (GameStats.GetAchieveDestroy () >= AchieveInformation.DestroyNBuildingsCount [2])
			{
				gameObject.GetComponent<UILabel> ().text = AchieveInformation.Gold [2].ToString ();
				
			}
			else
			{
				
				gameObject.GetComponent<UILabel> ().text = AchieveInformation.Gold [0].ToString ();
				
			}
			break;
		case Achievements.CastNSpells:
			// Spell casts use the same test against the spells button value. A value of 3 with
			// casts past Count[2] still shows Gold[2], since the table has three entries.
			if (GameStats.GetAchieveSpells () >= AchieveInformation.CastNSpellsCount [0] && (GameStats.GetAchieveSpells () < AchieveInformation.CastNSpellsCount [1] || GameStats.GetAchieveSpellsButton () < 1))
			{
				if (GameStats.GetAchieveSpellsButton () == 0) {
					
					gameObject.GetComponent<UILabel> ().text = AchieveInformation.Gold [0].ToString ();
				} else {
					
					gameObject.GetComponent<UILabel> ().text = AchieveInformation.Gold [1].ToString ();
				}
				
			}else if (GameStats.GetAchieveSpells () >= AchieveInformation.CastNSpellsCount [1] && (GameStats.GetAchieveSpells () < AchieveInformation.CastNSpellsCount [2] || GameStats.GetAchieveSpellsButton () < 2))
			{
				if (GameStats.GetAchieveSpellsButton () < 2) {
					gameObject.GetComponent<UILabel> ().text = AchieveInformation.Gold [1].ToString ();
				} else {
					gameObject.GetComponent<UILabel> ().text = AchieveInformation.Gold [2].ToString ();
				}
				
			}else if (GameStats.GetAchieveSpells () >= AchieveInformation.CastNSpellsCount [2])
			{
				gameObject.GetComponent<UILabel> ().text = AchieveInformation.Gold [2].ToString ();
				
			}
			else
			{
				
				gameObject.GetComponent<UILabel> ().text = AchieveInformation.Gold [0].ToString ();
				
			}
			break;
		case Achievements.SummonNCreatures:
			// Summons are checked against SummonNCreaturesCount. Each GameStats getter is called
			// again in every test, so the label reflects the values at the moment Call runs.
			if (GameStats.GetAchieveSummon () >= AchieveInformation.SummonNCreaturesCount [0] && (GameStats.GetAchieveSummon () < AchieveInformation.SummonNCreaturesCount [1] || GameStats.GetAchieveSummonButton () < 1))
			{
				if (GameStats.GetAchieveSummonButton () == 0) {
					
					gameObject.GetComponent<UILabel> ().text = AchieveInformation.Gold [0].ToString ();
				} else {
					
					gameObject.GetComponent<UILabel> ().text = AchieveInformation.Gold [1].ToString ();
				}
				
			}else if (GameStats.GetAchieveSummon () >= AchieveInformation.SummonNCreaturesCount [1] && (GameStats.GetAchieveSummon () < AchieveInformation.SummonNCreaturesCount [2] || GameStats.GetAchieveSummonButton () < 2))
			{
				if (GameStats.GetAchieveSummonButton () < 2) {
					gameObject.GetComponent<UILabel> ().text = AchieveInformation.Gold [1].ToString ();
				} else {
					gameObject.GetComponent<UILabel> ().text = AchieveInformation.Gold [2].ToString ();
				}
				
			}else if (GameStats.GetAchieveSummon () >= AchieveInformation.SummonNCreaturesCount [2])
			{
				gameObject.GetComponent<UILabel> ().text = AchieveInformation.Gold [2].ToString ();
				
			}
			else
			{
				
				gameObject.GetComponent<UILabel> ().text = AchieveInformation.Gold [0].ToString ();
				
			}
			break;
		case Achievements.EarnNSilver:
			// Silver earned is compared with EarnNSilverCount, but the label still shows an amount
			// from the shared Gold table.
			if (GameStats.GetAchieveSilver () >= AchieveInformation.EarnNSilverCount [0] && (GameStats.GetAchieveSilver () < AchieveInformation.EarnNSilverCount [1] || GameStats.GetAchieveSilverButton () < 1))
			{
				if (GameStats.GetAchieveSilverButton () == 0) {
					
					gameObject.GetComponent<UILabel> ().text = AchieveInformation.Gold [0].ToString ();
				} else {
					
					gameObject.GetComponent<UILabel> ().text = AchieveInformation.Gold [1].ToString ();
				}
				
			}else if (GameStats.GetAchieveSilver () >= AchieveInformation.EarnNSilverCount [1] && (GameStats.GetAchieveSilver () < AchieveInformation.EarnNSilverCount [2] || GameStats.GetAchieveSilverButton () < 2))
			{
				if (GameStats.GetAchieveSilverButton () < 2) {
					gameObject.GetComponent<UILabel> ().text = AchieveInformation.Gold [1].ToString ();
				} else {
					gameObject.GetComponent<UILabel> ().text = AchieveInformation.Gold [2].ToString ();
				}
				
			}else if (GameStats.GetAchieveSilver () >= AchieveInformation.EarnNSilverCount [2])
			{
				gameObject.GetComponent<UILabel> ().text = AchieveInformation.Gold [2].ToString ();
				
			}
			else
			{
				
				gameObject.GetComponent<UILabel> ().text = AchieveInformation.Gold [0].ToString ();
				
			}
			break;
		case Achievements.EarnNGold:
			// Gold earned is compared with EarnNGoldCount, a table separate from the Gold reward
			// table indexed below.
			if (GameStats.GetAchieveGold () >= AchieveInformation.EarnNGoldCount [0] && (GameStats.GetAchieveGold () < AchieveInformation.EarnNGoldCount [1] || GameStats.GetAchieveGoldButton () < 1))
			{
				if (GameStats.GetAchieveGoldButton () == 0) {
					
					gameObject.GetComponent<UILabel> ().text = AchieveInformation.Gold [0].ToString ();
				} else {
					
					gameObject.GetComponent<UILabel> ().text = AchieveInformation.Gold [1].ToString ();
				}
				
			}else if (GameStats.GetAchieveGold () >= AchieveInformation.EarnNGoldCount [1] && (GameStats.GetAchieveGold () < AchieveInformation.EarnNGoldCount [2] || GameStats.GetAchieveGoldButton () < 2))
			{
				if (GameStats.GetAchieveGoldButton () < 2) {
					gameObject.GetComponent<UILabel> ().text = AchieveInformation.Gold [1].ToString ();
				} else {
					gameObject.GetComponent<UILabel> ().text = AchieveInformation.Gold [2].ToString ();
				}
				
			}else if (GameStats.GetAchieveGold () >= AchieveInformation.EarnNGoldCount [2])
			{
				gameObject.GetComponent<UILabel> ().text = AchieveInformation.Gold [2].ToString ();
				
			}
			else
			{
				
				gameObject.GetComponent<UILabel> ().text = AchieveInformation.Gold [0].ToString ();
				
			}
			break;
		case Achievements.WinNTimesWithoutASingleLose:
			// The win-streak count from GetAchieveOnlyWin is tested against
			// WinNTimesWithoutASingleLoseCount by the same tier rule.
			if (GameStats.GetAchieveOnlyWin () >= AchieveInformation.WinNTimesWithoutASingleLoseCount [0] && (GameStats.GetAchieveOnlyWin () < AchieveInformation.WinNTimesWithoutASingleLoseCount [1] || GameStats.GetAchieveOnlyWinButton () < 1))
			{
				if (GameStats.GetAchieveOnlyWinButton () == 0) {
					
					gameObject.GetComponent<UILabel> ().text = AchieveInformation.Gold [0].ToString ();
				} else {
					
					gameObject.GetComponent<UILabel> ().text = AchieveInformation.Gold [1].ToString ();
				}
				
			}else if (GameStats.GetAchieveOnlyWin () >= AchieveInformation.WinNTimesWithoutASingleLoseCount [1] && (GameStats.GetAchieveOnlyWin () < AchieveInformation.WinNTimesWithoutASingleLoseCount [2] || GameStats.GetAchieveOnlyWinButton () < 2))
			{
				if (GameStats.GetAchieveOnlyWinButton () < 2) {
					gameObject.GetComponent<UILabel> ().text = AchieveInformation.Gold [1].ToString ();
				} else {
					gameObject.GetComponent<UILabel> ().text = AchieveInformation.Gold [2].ToString ();
				}
				
			}else if (GameStats.GetAchieveOnlyWin () >= AchieveInformation.WinNTimesWithoutASingleLoseCount [2])
			{
				gameObject.GetComponent<UILabel> ().text = AchieveInformation.Gold [2].ToString ();
				
			}
			else
			{
				
				gameObject.GetComponent<UILabel> ().text = AchieveInformation.Gold [0].ToString ();
				
			}
			break;
		default:
			// Any other Achievements value falls back to the kill-count rule, so such an entry
			// shows kill rewards.
			if (GameStats.GetAchieveKill () >= AchieveInformation.KillNEnemiesCount [0] && (GameStats.GetAchieveKill () < AchieveInformation.KillNEnemiesCount [1] || GameStats.GetAchieveKillButton () < 1))
			{
				if (GameStats.GetAchieveKillButton () == 0)
				{
					
					gameObject.GetComponent<UILabel> ().text = AchieveInformation.Gold [0].ToString ();
				}
				else
				{
					
					gameObject.GetComponent<UILabel> ().text = AchieveInformation.Gold [1].ToString ();
				}
				
			}
			else if (GameStats.GetAchieveKill () >= AchieveInformation.KillNEnemiesCount [1] && (GameStats.GetAchieveKill () < AchieveInformation.KillNEnemiesCount [2] || GameStats.GetAchieveKillButton () < 2))
			{
				if (GameStats.GetAchieveKillButton () < 2)
				{
					gameObject.GetComponent<UILabel> ().text = AchieveInformation.Gold [1].ToString ();
				}
				else
				{
					gameObject.GetComponent<UILabel> ().text = AchieveInformation.Gold [2].ToString ();
				}
				
			}
			else if (GameStats.GetAchieveKill () >= AchieveInformation.KillNEnemiesCount [2])
			{
				gameObject.GetComponent<UILabel> ().text = AchieveInformation.Gold [2].ToString ();
				
			}
			else
			{
				
				gameObject.GetComponent<UILabel> ().text = AchieveInformation.Gold [0].ToString ();
				
			}
			break;
		}
	}
	
}
