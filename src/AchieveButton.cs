/*
 * Turns a click on an achievement row into a reward. The row's kind comes from an AchieveObject,
 * and the matching GameStats counter and stored claim count pick a tier. That tier's reward is
 * written to the wallet, the earned-gold total and the claim count, and then the row's widgets are
 * locked and MenuAgregator is called. The claim counts written here are the same GameStats values
 * AvailableGetAchieveButton reads to decide whether the row is enabled, so the two scripts keep
 * each row's state between them. This script only ever clears AchieveObject.Active; setting it is
 * left to AvailableGetAchieveButton.
 */
using UnityEngine;

/// <summary>
/// Claim handler for one achievement row. It pays gold for the lowest tier the counter has reached
/// and not yet claimed, records that tier as claimed, then greys the row out unless a next tier can be
/// claimed at once.
/// </summary>
public class AchieveButton : MonoBehaviour {

	/// <summary>
	/// Overwritten from Achieve.Achive in Start and again on every click, so a value set here in
	/// the inspector has no lasting effect.
	/// </summary>
	public Achievements Achive;
	/// <summary>
	/// Supplies the kind and receives Active = false on each click; Start and OnClick dereference
	/// it directly, so it must be assigned.
	/// </summary>
	public AchieveObject Achieve;
	/// <summary>
	/// Its UIButton is disabled at the end of every click, whichever branch ran.
	/// </summary>
	public GameObject Button;
	/// <summary>
	/// Set to alpha 1 after every click; AvailableGetAchieveButton uses alpha 1 for a locked row
	/// and 0 for a claimable one.
	/// </summary>
	public GameObject Bar;
	
	/// <summary>
	/// The copy made here only serves code that reads Achive before the first click, since OnClick
	/// copies the kind again.
	/// </summary>
	void Start() {
		Achive = Achieve.Achive;
	}

	/// <summary>
	/// Which tier is paid depends on the counter range at the moment of the click and on the stored
	/// button value, so a tier the counter passed unclaimed is paid first. AvailableGetAchieveButton is
	/// what decides whether the button is enabled at all.
	/// </summary>
	void OnClick() {

		// Re-read on every click, so the switch uses the AchieveObject's current kind rather than
		// the value copied in Start.
		Achive = Achieve.Achive;
		// Cleared before any reward is written; in the code here only AvailableGetAchieveButton
		// sets it back to true.
		Achieve.Active = false;

		// Every case follows one pattern. The tier is found from half-open ranges [Count[0],
		// Count[1]), [Count[1], Count[2]) and [Count[2], ∞), a lower tier not yet claimed coming
		// first. That tier's Gold entry is added to the wallet and to the earned-gold counter, and
		// the button value is set to the tier number 1..3. A counter below Count[0] pays nothing
		// and falls through to the UI reset. For example, with counts {10, 50, 100} and 60 kills,
		// this pays Gold[1] and stores 2 once 1 is stored, and Gold[0] and stores 1 before.
		switch (Achive) {
		
		case Achievements.KillNEnemies:
			// With the counter in [Count[0], Count[1]) this branch is taken whatever value is
			// stored; the check that tier 1 is still unclaimed is made by
			// AvailableGetAchieveButton when it enables the row.
			if(GameStats.GetAchieveKill() >= AchieveInformation.KillNEnemiesCount[0] && (GameStats.GetAchieveKill() < AchieveInformation.KillNEnemiesCount[1] || GameStats.GetAchieveKillButton() < 1)) {
				// Rewards come from one Gold table indexed by tier alone, so every achievement
				// kind pays the same amount for the same tier. The wallet is updated by reading,
				// adding and writing back through GameStats.
				GameStats.SetGold(AchieveInformation.Gold[0] + GameStats.GetGold());
				// The reward also raises the earned-gold total, which is the counter the EarnNGold
				// row is measured on, so claiming any row can move EarnNGold into a new tier.
				GameStats.SetAchieveGold(AchieveInformation.Gold[0] + GameStats.GetAchieveGold());
				// The stored value is the number of tiers claimed. AvailableGetAchieveButton
				// enables tier n while this is below n.
				GameStats.SetAchieveKillButton(1);
				GameStats.AddGoldVoid(transform.position, AchieveInformation.Gold[0]);
			} else if(GameStats.GetAchieveKill() >= AchieveInformation.KillNEnemiesCount[1] && (GameStats.GetAchieveKill() < AchieveInformation.KillNEnemiesCount[2] || GameStats.GetAchieveKillButton() < 2)) {
				GameStats.SetGold(AchieveInformation.Gold[1] + GameStats.GetGold());
				GameStats.SetAchieveGold(AchieveInformation.Gold[1] + GameStats.GetAchieveGold());
				GameStats.SetAchieveKillButton(2);
				GameStats.AddGoldVoid(transform.position, AchieveInformation.Gold[1]);
			} else if(GameStats.GetAchieveKill() >= AchieveInformation.KillNEnemiesCount[2]) {
				GameStats.SetGold(AchieveInformation.Gold[2] + GameStats.GetGold());
				GameStats.SetAchieveGold(AchieveInformation.Gold[2] + GameStats.GetAchieveGold());
				// 3 is the highest value stored anywhere in this code; with 3 stored
				// AvailableGetAchieveButton keeps the row locked at every counter value.
				GameStats.SetAchieveKillButton(3);
				GameStats.AddGoldVoid(transform.position, AchieveInformation.Gold[2]);
			}
			break;	
		// Same three branches on GetAchieveDestroy with the DestroyNBuildingsCount thresholds;
		// only the two reward lines are shared with the other cases.
		case Achievements.DestroyNBuildings:
			
			if(GameStats.GetAchieveDestroy() >= AchieveInformation.DestroyNBuildingsCount[0] && (GameStats.GetAchieveDestroy() < AchieveInformation.DestroyNBuildingsCount[1] || GameStats.GetAchieveDestroyButton() < 1)) {
				GameStats.SetGold(AchieveInformation.Gold[0] + GameStats.GetGold());
				GameStats.SetAchieveGold(AchieveInformation.Gold[0] + GameStats.GetAchieveGold());
				GameStats.SetAchieveDestroyButton(1);
				GameStats.AddGoldVoid(transform.position, AchieveInformation.Gold[0]);
			} else if(GameStats.GetAchieveDestroy() >= AchieveInformation.DestroyNBuildingsCount[1] && (GameStats.GetAchieveDestroy() < AchieveInformation.DestroyNBuildingsCount[2] || GameStats.GetAchieveDestroyButton() < 2)) {
				GameStats.SetGold(AchieveInformation.Gold[1] + GameStats.GetGold());
				GameStats.SetAchieveGold(AchieveInformation.Gold[1] + GameStats.GetAchieveGold());
				GameStats.SetAchieveDestroyButton(2);
				GameStats.AddGoldVoid(transform.position, AchieveInformation.Gold[1]);
			} else if(GameStats.GetAchieveDestroy() >= AchieveInformation.DestroyNBuildingsCount[2]) {
				GameStats.SetGold(AchieveInformation.Gold[2] + GameStats.GetGold());
				GameStats.SetAchieveGold(AchieveInformation.Gold[2] + GameStats.GetAchieveGold());
				GameStats.SetAchieveDestroyButton(3);
				GameStats.AddGoldVoid(transform.position, AchieveInformation.Gold[2]);
			}
			break;	
		// Spell counter with its own claim count, so claiming this row leaves every other row's
		// stored count unchanged.
		case Achievements.CastNSpells:
			if(GameStats.GetAchieveSpells() >= AchieveInformation.CastNSpellsCount[0] && (GameStats.GetAchieveSpells() < AchieveInformation.CastNSpellsCount[1] || GameStats.GetAchieveSpellsButton() < 1)) {
				GameStats.SetGold(AchieveInformation.Gold[0] + GameStats.GetGold());
				GameStats.SetAchieveGold(AchieveInformation.Gold[0] + GameStats.GetAchieveGold());
				GameStats.SetAchieveSpellsButton(1);
				GameStats.AddGoldVoid(transform.position, AchieveInformation.Gold[0]);
			} else if(GameStats.GetAchieveSpells() >= AchieveInformation.CastNSpellsCount[1] && (GameStats.GetAchieveSpells() < AchieveInformation.CastNSpellsCount[2] || GameStats.GetAchieveSpellsButton() < 2)) {
				GameStats.SetGold(AchieveInformation.Gold[1] + GameStats.GetGold());
				GameStats.SetAchieveGold(AchieveInformation.Gold[1] + GameStats.GetAchieveGold());
				GameStats.SetAchieveSpellsButton(2);
				GameStats.AddGoldVoid(transform.position, AchieveInformation.Gold[1]);
			} else if(GameStats.GetAchieveSpells() >= AchieveInformation.CastNSpellsCount[2]) {
				GameStats.SetGold(AchieveInformation.Gold[2] + GameStats.GetGold());
				GameStats.SetAchieveGold(AchieveInformation.Gold[2] + GameStats.GetAchieveGold());
				GameStats.SetAchieveSpellsButton(3);
				GameStats.AddGoldVoid(transform.position, AchieveInformation.Gold[2]);
			}
			break;
		// Summon counter and thresholds; the stored count written here is the one the summon case
		// in AvailableGetAchieveButton compares with 1, 2 and 3.
		case Achievements.SummonNCreatures:
			if(GameStats.GetAchieveSummon() >= AchieveInformation.SummonNCreaturesCount[0] && (GameStats.GetAchieveSummon() < AchieveInformation.SummonNCreaturesCount[1] || GameStats.GetAchieveSummonButton() < 1)) {
				GameStats.SetGold(AchieveInformation.Gold[0] + GameStats.GetGold());
				GameStats.SetAchieveGold(AchieveInformation.Gold[0] + GameStats.GetAchieveGold());
				GameStats.SetAchieveSummonButton(1);
				GameStats.AddGoldVoid(transform.position, AchieveInformation.Gold[0]);
			} else if(GameStats.GetAchieveSummon() >= AchieveInformation.SummonNCreaturesCount[1] && (GameStats.GetAchieveSummon() < AchieveInformation.SummonNCreaturesCount[2] || GameStats.GetAchieveSummonButton() < 2)) {
				GameStats.SetGold(AchieveInformation.Gold[1] + GameStats.GetGold());
				GameStats.SetAchieveGold(AchieveInformation.Gold[1] + GameStats.GetAchieveGold());
				GameStats.SetAchieveSummonButton(2);
				GameStats.AddGoldVoid(transform.position, AchieveInformation.Gold[1]);
			} else if(GameStats.GetAchieveSummon() >= AchieveInformation.SummonNCreaturesCount[2]) {
				GameStats.SetGold(AchieveInformation.Gold[2] + GameStats.GetGold());
				GameStats.SetAchieveGold(AchieveInformation.Gold[2] + GameStats.GetAchieveGold());
				GameStats.SetAchieveSummonButton(3);
				GameStats.AddGoldVoid(transform.position, AchieveInformation.Gold[2]);
			}
			break;	
		// Silver counter and thresholds; the reward is still paid in gold through the same two
		// setters as every case.
		case Achievements.EarnNSilver:
			if(GameStats.GetAchieveSilver() >= AchieveInformation.EarnNSilverCount[0] && (GameStats.GetAchieveSilver() < AchieveInformation.EarnNSilverCount[1] || GameStats.GetAchieveSilverButton() < 1)) {
				GameStats.SetGold(AchieveInformation.Gold[0] + GameStats.GetGold());
				GameStats.SetAchieveGold(AchieveInformation.Gold[0] + GameStats.GetAchieveGold());
				GameStats.SetAchieveSilverButton(1);
				GameStats.AddGoldVoid(transform.position, AchieveInformation.Gold[0]);
			} else if(GameStats.GetAchieveSilver() >= AchieveInformation.EarnNSilverCount[1] && (GameStats.GetAchieveSilver() < AchieveInformation.EarnNSilverCount[2] || GameStats.GetAchieveSilverButton() < 2)) {
				GameStats.SetGold(AchieveInformation.Gold[1] + GameStats.GetGold());
				GameStats.SetAchieveGold(AchieveInformation.Gold[1] + GameStats.GetAchieveGold());
				GameStats.SetAchieveSilverButton(2);
				GameStats.AddGoldVoid(transform.position, AchieveInformation.Gold[1]);
			} else if(GameStats.GetAchieveSilver() >= AchieveInformation.EarnNSilverCount[2]) {
				GameStats.SetGold(AchieveInformation.Gold[2] + GameStats.GetGold());
				GameStats.SetAchieveGold(AchieveInformation.Gold[2] + GameStats.GetAchieveGold());
				GameStats.SetAchieveSilverButton(3);
				GameStats.AddGoldVoid(transform.position, AchieveInformation.Gold[2]);
			}
			break;	
		// The counter tested here is the same earned-gold total that every branch raises, so the
		// tier is chosen from the value before this click's reward. Example with counts {100, 500,
		// 1000}, Gold[0] of 50, 480 earned and 0 stored: tier 1 pays, the total becomes 530, and
		// tier 2 is then in range with 1 stored.
		case Achievements.EarnNGold:
			if(GameStats.GetAchieveGold() >= AchieveInformation.EarnNGoldCount[0] && (GameStats.GetAchieveGold() < AchieveInformation.EarnNGoldCount[1] || GameStats.GetAchieveGoldButton() < 1)) {
				GameStats.SetGold(AchieveInformation.Gold[0] + GameStats.GetGold());
				GameStats.SetAchieveGold(AchieveInformation.Gold[0] + GameStats.GetAchieveGold());
				GameStats.SetAchieveGoldButton(1);
				GameStats.AddGoldVoid(transform.position, AchieveInformation.Gold[0]);
			} else if(GameStats.GetAchieveGold() >= AchieveInformation.EarnNGoldCount[1] && (GameStats.GetAchieveGold() < AchieveInformation.EarnNGoldCount[2] || GameStats.GetAchieveGoldButton() < 2)) {
				GameStats.SetGold(AchieveInformation.Gold[1] + GameStats.GetGold());
				GameStats.SetAchieveGold(AchieveInformation.Gold[1] + GameStats.GetAchieveGold());
				GameStats.SetAchieveGoldButton(2);
				GameStats.AddGoldVoid(transform.position, AchieveInformation.Gold[1]);
			} else if(GameStats.GetAchieveGold() >= AchieveInformation.EarnNGoldCount[2]) {
				GameStats.SetGold(AchieveInformation.Gold[2] + GameStats.GetGold());
				GameStats.SetAchieveGold(AchieveInformation.Gold[2] + GameStats.GetAchieveGold());
				GameStats.SetAchieveGoldButton(3);
				GameStats.AddGoldVoid(transform.position, AchieveInformation.Gold[2]);
			}
			break;
		// Win counter from GetAchieveOnlyWin; nothing in OnClick changes it, so all three tests
		// see one value.
		case Achievements.WinNTimesWithoutASingleLose:
			if(GameStats.GetAchieveOnlyWin() >= AchieveInformation.WinNTimesWithoutASingleLoseCount[0] && (GameStats.GetAchieveOnlyWin() < AchieveInformation.WinNTimesWithoutASingleLoseCount[1] || GameStats.GetAchieveOnlyWinButton() < 1)) {
				GameStats.SetGold(AchieveInformation.Gold[0] + GameStats.GetGold());
				GameStats.SetAchieveGold(AchieveInformation.Gold[0] + GameStats.GetAchieveGold());
				GameStats.SetAchieveOnlyWinButton(1);
				GameStats.AddGoldVoid(transform.position, AchieveInformation.Gold[0]);
			} else if(GameStats.GetAchieveOnlyWin() >= AchieveInformation.WinNTimesWithoutASingleLoseCount[1] && (GameStats.GetAchieveOnlyWin() < AchieveInformation.WinNTimesWithoutASingleLoseCount[2] || GameStats.GetAchieveOnlyWinButton() < 2)) {
				GameStats.SetGold(AchieveInformation.Gold[1] + GameStats.GetGold());
				GameStats.SetAchieveGold(AchieveInformation.Gold[1] + GameStats.GetAchieveGold());
				GameStats.SetAchieveOnlyWinButton(2);
				GameStats.AddGoldVoid(transform.position, AchieveInformation.Gold[1]);
			} else if(GameStats.GetAchieveOnlyWin() >= AchieveInformation.WinNTimesWithoutASingleLoseCount[2]) {
				GameStats.SetGold(AchieveInformation.Gold[2] + GameStats.GetGold());
				GameStats.SetAchieveGold(AchieveInformation.Gold[2] + GameStats.GetAchieveGold());
				GameStats.SetAchieveOnlyWinButton(3);
				GameStats.AddGoldVoid(transform.position, AchieveInformation.Gold[2]);
			}
			break;
		// Any kind without its own case is handled exactly like KillNEnemies, reading and storing
		// the kill counter's values.
		default:
			if(GameStats.GetAchieveKill() >= AchieveInformation.KillNEnemiesCount[0] && (GameStats.GetAchieveKill() < AchieveInformation.KillNEnemiesCount[1] || GameStats.GetAchieveKillButton() < 1)) {
				GameStats.SetGold(AchieveInformation.Gold[0] + GameStats.GetGold());
				GameStats.SetAchieveGold(AchieveInformation.Gold[0] + GameStats.GetAchieveGold());
				GameStats.SetAchieveKillButton(1);
				GameStats.AddGoldVoid(transform.position, AchieveInformation.Gold[0]);
			} else if(GameStats.GetAchieveKill() >= AchieveInformation.KillNEnemiesCount[1] && (GameStats.GetAchieveKill() < AchieveInformation.KillNEnemiesCount[2] || GameStats.GetAchieveKillButton() < 2)) {
				GameStats.SetGold(AchieveInformation.Gold[1] + GameStats.GetGold());
				GameStats.SetAchieveGold(AchieveInformation.Gold[1] + GameStats.GetAchieveGold());
				GameStats.SetAchieveKillButton(2);
				GameStats.AddGoldVoid(transform.position, AchieveInformation.Gold[1]);
			} else if(GameStats.GetAchieveKill() >= AchieveInformation.KillNEnemiesCount[2]) {
				GameStats.SetGold(AchieveInformation.Gold[2] + GameStats.GetGold());
				GameStats.SetAchieveGold(AchieveInformation.Gold[2] + GameStats.GetAchieveGold());
				GameStats.SetAchieveKillButton(3);
				GameStats.AddGoldVoid(transform.position, AchieveInformation.Gold[2]);
			}
			break;
		}
		// Runs after every case, including a click where no branch paid, so the row always ends
		// the click shown as locked.
		Bar.GetComponent<UIWidget>().alpha = 1;
		// Disabled directly first, so the row stays inert unless the refresh below finds a next
		// tier that can be claimed at once.
		Button.GetComponent<UIButton>().isEnabled = false;
		// Called last, after the gold and claim count are stored, so anything it triggers reads
		// the updated GameStats values.
		MenuAgregator.CallAchieveVoid();
	}
}
