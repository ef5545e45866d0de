/*
 * Keeps one achievement row's claimable state in step with GameStats. The row's kind is read once
 * from an AchieveObject. Call compares the matching counter with its tier thresholds and the
 * stored claim count, then writes one result to the bar alpha, the button's enabled state and
 * Achieve.Active together. Call runs once in Awake and again whenever
 * MenuAgregator.CallAchieveEvent is raised, and OnDestroy removes that subscription. AchieveButton
 * reads the same counters and writes the claim counts this check depends on, so a row enabled here
 * is what lets a click pay.
 */
using UnityEngine;

/// <summary>
/// Decides on Awake, and again on each CallAchieveEvent, whether one achievement row may be claimed
/// now. The result is kept in the button state, the bar alpha and Achieve.Active.
/// </summary>
public class AvailableGetAchieveButton : MonoBehaviour {

	/// <summary>
	/// Copied once in Awake and never refreshed, unlike AchieveButton, which re-reads the kind on
	/// each click; a later change to Achieve.Achive is not seen here.
	/// </summary>
	private Achievements Achive;
	/// <summary>
	/// Source of the kind and target of the result; Awake dereferences it before anything else, so
	/// it must be assigned.
	/// </summary>
	public AchieveObject Achieve;
	/// <summary>
	/// Enabled only while the row is claimable.
	/// </summary>
	public GameObject Button;
	/// <summary>
	/// Alpha 0 while claimable and 1 while locked; every branch sets it together with the button.
	/// </summary>
	public GameObject Bar;
	/// <summary>
	/// Working result for the current Call, published to Achieve.Active as the last step.
	/// </summary>
	private bool Active;
	
	/// <summary>
	/// The kind must be copied before Call, since Call switches on it. Running Call here gives the
	/// row its state before any event is raised.
	/// </summary>
	void Awake() {
		Achive = Achieve.Achive;
		Call();
		// The event is reached through the type name, so the subscription outlives this object
		// unless it is removed.
		MenuAgregator.CallAchieveEvent += Call;
	}

	void OnDestroy(){
		// Without this, raising the event after destruction would still call Call on this
		// destroyed component.
		MenuAgregator.CallAchieveEvent -= Call;
	}

	void Call() {
		// Starts from the locked state; each branch below writes all three values again, keeping
		// bar, button and flag in agreement.
		Bar.GetComponent<UIWidget>().alpha = 1;
		Button.GetComponent<UIButton>().isEnabled = false;
		Active = false;
		// Each case compares the counter's tier with the stored claim count. Tier n is claimable
		// while fewer than n tiers are claimed, so a counter that passed two thresholds before a
		// claim is claimable too. For example, 120 kills with counts {10, 50, 100} and a stored 1
		// is claimable for tier 3.
		switch (Achive) {
		// A counter below Count[0], or a reached tier already claimed, leaves the row locked.
		case Achievements.KillNEnemies:
			// Tier 1 needs exactly 0 stored, while the higher tiers accept any stored value below
			// their tier number.
			if(GameStats.GetAchieveKill() >= AchieveInformation.KillNEnemiesCount[0] && GameStats.GetAchieveKill() < AchieveInformation.KillNEnemiesCount[1]) {
				if(GameStats.GetAchieveKillButton() == 0){
					Bar.GetComponent<UIWidget>().alpha = 0;
					Button.GetComponent<UIButton>().isEnabled = true;
					Active = true;
				} else {
					// 1 or more stored with the counter still under Count[1] means tier 1 is
					// claimed and tier 2 not yet reached.
					Bar.GetComponent<UIWidget>().alpha = 1;
					Button.GetComponent<UIButton>().isEnabled = false;
					Active = false;
				}
			} else if(GameStats.GetAchieveKill() >= AchieveInformation.KillNEnemiesCount[1] && GameStats.GetAchieveKill() < AchieveInformation.KillNEnemiesCount[2]) {
				// A stored 0 also unlocks here, so a row whose counter passed Count[1] unclaimed
				// can be clicked; AchieveButton then pays tier 1 first.
				if(GameStats.GetAchieveKillButton() < 2) {
					Bar.GetComponent<UIWidget>().alpha = 0;
					Button.GetComponent<UIButton>().isEnabled = true;
					Active = true;
				} else {
					Bar.GetComponent<UIWidget>().alpha = 1;
					Button.GetComponent<UIButton>().isEnabled = false;
					Active = false;
				}
			} else if(GameStats.GetAchieveKill() >= AchieveInformation.KillNEnemiesCount[2]) {
				// Only a stored 3 locks the top range, and AchieveButton stores at most 3, so the
				// row stays locked for good after the third claim.
				if(GameStats.GetAchieveKillButton() < 3) {
					Bar.GetComponent<UIWidget>().alpha = 0;
					Button.GetComponent<UIButton>().isEnabled = true;
					Active = true;
				} else {
					Bar.GetComponent<UIWidget>().alpha = 1;
					Button.GetComponent<UIButton>().isEnabled=false;
					Active = false;
				}
			} else {
				Bar.GetComponent<UIWidget>().alpha = 1;
				Button.GetComponent<UIButton>().isEnabled = false;
				Active = false;
			}
			break;
		// Same tier table on GetAchieveDestroy and its own claim count; claims on other rows store
		// their counts through other setters, so they leave this result unchanged.
		case Achievements.DestroyNBuildings:
			if(GameStats.GetAchieveDestroy() >= AchieveInformation.DestroyNBuildingsCount[0] && GameStats.GetAchieveDestroy() < AchieveInformation.DestroyNBuildingsCount[1]) {
				if(GameStats.GetAchieveDestroyButton() == 0){
					Bar.GetComponent<UIWidget>().alpha = 0;
					Button.GetComponent<UIButton>().isEnabled = true;
					Active = true;
				} else {
					Bar.GetComponent<UIWidget>().alpha=1;
					Button.GetComponent<UIButton>().isEnabled=false;
					Active = false;
				}
			} else if(GameStats.GetAchieveDestroy() >= AchieveInformation.DestroyNBuildingsCount[1] && GameStats.GetAchieveDestroy() < AchieveInformation.DestroyNBuildingsCount[2]) {
				if(GameStats.GetAchieveDestroyButton() < 2) {
					Bar.GetComponent<UIWidget>().alpha = 0;
					Button.GetComponent<UIButton>().isEnabled = true;
					Active = true;
				} else {
					Bar.GetComponent<UIWidget>().alpha = 1;
					Button.GetComponent<UIButton>().isEnabled = false;
					Active = false;
				}
			} else if(GameStats.GetAchieveDestroy() >= AchieveInformation.DestroyNBuildingsCount[2]) {
				if(GameStats.GetAchieveDestroyButton() < 3) {
					Bar.GetComponent<UIWidget>().alpha = 0;
					Button.GetComponent<UIButton>().isEnabled = true;
					Active = true;
				} else {
					Bar.GetComponent<UIWidget>().alpha = 1;
					Button.GetComponent<UIButton>().isEnabled = false;
					Active = false;
				}
			} else {
				Button.GetComponent<UIButton>().isEnabled = false;
				Bar.GetComponent<UIWidget>().alpha = 1;
				Active = false;
			}
			break;
		// Spell counter against CastNSpellsCount, with the same unlock rule per tier: exactly 0
		// stored for tier 1, below 2 and below 3 above it.
		case Achievements.CastNSpells:
			if(GameStats.GetAchieveSpells() >= AchieveInformation.CastNSpellsCount[0] && GameStats.GetAchieveSpells() < AchieveInformation.CastNSpellsCount[1]) {
				if(GameStats.GetAchieveSpellsButton() == 0){
					Button.GetComponent<UIButton>().isEnabled = true;
					Bar.GetComponent<UIWidget>().alpha = 0;
					Active = true;
				} else {
					Bar.GetComponent<UIWidget>().alpha = 1;
					Button.GetComponent<UIButton>().isEnabled = false;
					Active = false;
				}
			} else if(GameStats.GetAchieveSpells() >= AchieveInformation.CastNSpellsCount[1] && GameStats.GetAchieveSpells() < AchieveInformation.CastNSpellsCount[2]) {
				if(GameStats.GetAchieveSpellsButton() < 2){
					Button.GetComponent<UIButton>().isEnabled = true;
					Bar.GetComponent<UIWidget>().alpha = 0;
					Active = true;
				} else {
					Bar.GetComponent<UIWidget>().alpha = 1;
					Button.GetComponent<UIButton>().isEnabled = false;
					Active = false;
				}
			} else if(GameStats.GetAchieveSpells() >= AchieveInformation.CastNSpellsCount[2]){
				if(GameStats.GetAchieveSpellsButton() < 3){
					Button.GetComponent<UIButton>().isEnabled = true;
					Bar.GetComponent<UIWidget>().alpha = 0;
					Active = true;
				} else {
					Bar.GetComponent<UIWidget>().alpha = 1;
					Button.GetComponent<UIButton>().isEnabled = false;
					Active = false;
				}
			} else {
				Bar.GetComponent<UIWidget>().alpha = 1;
				Button.GetComponent<UIButton>().isEnabled = false;
				Active = false;
			}
			break;
		// Summon counter and thresholds; the button is written before the bar here, which makes no
		// difference since both are set before Active is published.
		case Achievements.SummonNCreatures:
			if(GameStats.GetAchieveSummon() >= AchieveInformation.SummonNCreaturesCount[0] && GameStats.GetAchieveSummon() < AchieveInformation.SummonNCreaturesCount[1]) {
				if(GameStats.GetAchieveSummonButton() == 0){
					Button.GetComponent<UIButton>().isEnabled = true;
					Bar.GetComponent<UIWidget>().alpha = 0;
					Active = true;
				} else {
					Button.GetComponent<UIButton>().isEnabled = false;
					Bar.GetComponent<UIWidget>().alpha = 1;
					Active = false;
				}
			} else if(GameStats.GetAchieveSummon() >= AchieveInformation.SummonNCreaturesCount[1] && GameStats.GetAchieveSummon() < AchieveInformation.SummonNCreaturesCount[2]) {
				if(GameStats.GetAchieveSummonButton() < 2){
					Button.GetComponent<UIButton>().isEnabled = true;
					Bar.GetComponent<UIWidget>().alpha = 0;
					Active = true;
				} else {
					Button.GetComponent<UIButton>().isEnabled = false;
					Bar.GetComponent<UIWidget>().alpha = 1;
					Active = false;
				}
			} else if(GameStats.GetAchieveSummon() >= AchieveInformation.SummonNCreaturesCount[2]){
				if(GameStats.GetAchieveSummonButton() < 3){
					Button.GetComponent<UIButton>().isEnabled = true;
					Bar.GetComponent<UIWidget>().alpha = 0;
					Active = true;
				} else {
					Button.GetComponent<UIButton>().isEnabled = false;
					Bar.GetComponent<UIWidget>().alpha = 1;
					Active = false;
				}
			} else {
				Button.GetComponent<UIButton>().isEnabled = false;
				Bar.GetComponent<UIWidget>().alpha = 1;
				Active = false;
			}
			break;
		// Silver counter and thresholds. Example with counts {5, 20, 40}, 25 earned and 2 stored:
		// the middle range needs a stored value below 2, so the row stays locked until 40 is
		// reached.
		case Achievements.EarnNSilver:
			if(GameStats.GetAchieveSilver() >= AchieveInformation.EarnNSilverCount[0] && GameStats.GetAchieveSilver() < AchieveInformation.EarnNSilverCount[1]) {
				if(GameStats.GetAchieveSilverButton() == 0){
					Button.GetComponent<UIButton>().isEnabled = true;
					Bar.GetComponent<UIWidget>().alpha = 0;
					Active = true;
				} else {
					Button.GetComponent<UIButton>().isEnabled = false;
					Bar.GetComponent<UIWidget>().alpha = 1;
					Active = false;
				}
			} else if(GameStats.GetAchieveSilver() >= AchieveInformation.EarnNSilverCount[1] && GameStats.GetAchieveSilver() < AchieveInformation.EarnNSilverCount[2]) {
				if(GameStats.GetAchieveSilverButton() < 2){
					Button.GetComponent<UIButton>().isEnabled = true;
					Bar.GetComponent<UIWidget>().alpha = 0;
					Active = true;
				} else {
					Button.GetComponent<UIButton>().isEnabled = false;
					Bar.GetComponent<UIWidget>().alpha = 1;
					Active = false;
				}
			} else if(GameStats.GetAchieveSilver() >= AchieveInformation.EarnNSilverCount[2]){
				if(GameStats.GetAchieveSilverButton() < 3){
					Button.GetComponent<UIButton>().isEnabled = true;
					Bar.GetComponent<UIWidget>().alpha = 0;
					Active = true;
				} else {
					Button.GetComponent<UIButton>().isEnabled = false;
					Bar.GetComponent<UIWidget>().alpha = 1;
					Active = false;
				}
			} else {
				Button.GetComponent<UIButton>().isEnabled = false;
				Bar.GetComponent<UIWidget>().alpha = 1;
				Active = false;
			}
			break;
		// The counter here is the earned-gold total that every claim in AchieveButton raises, so
		// this row can become claimable right after any row is claimed; Call must run again for
		// the widgets to show it.
		case Achievements.EarnNGold:
			if(GameStats.GetAchieveGold() >= AchieveInformation.EarnNGoldCount[0] && GameStats.GetAchieveGold() < AchieveInformation.EarnNGoldCount[1]) {
				if(GameStats.GetAchieveGoldButton() == 0){
					Button.GetComponent<UIButton>().isEnabled = true;
					Bar.GetComponent<UIWidget>().alpha = 0;
					Active = true;
				} else {
					Button.GetComponent<UIButton>().isEnabled = false;
					Bar.GetComponent<UIWidget>().alpha = 1;
					Active = false;
				}
			} else if(GameStats.GetAchieveGold() >= AchieveInformation.EarnNGoldCount[1] && GameStats.GetAchieveGold() < AchieveInformation.EarnNGoldCount[2]) {
				if(GameStats.GetAchieveGoldButton() < 2){
					Button.GetComponent<UIButton>().isEnabled = true;
					Bar.GetComponent<UIWidget>().alpha = 0;
					Active = true;
				} else {
					Button.GetComponent<UIButton>().isEnabled = false;
					Bar.GetComponent<UIWidget>().alpha = 1;
					Active = false;
				}
			} else if(GameStats.GetAchieveGold() >= AchieveInformation.EarnNGoldCount[2]){
				if(GameStats.GetAchieveGoldButton() < 3){
					Button.GetComponent<UIButton>().isEnabled = true;
					Bar.GetComponent<UIWidget>().alpha = 0;
					Active = true;
				} else {
					Button.GetComponent<UIButton>().isEnabled = false;
					Bar.GetComponent<UIWidget>().alpha = 1;
					Active = false;
				}
			} else {
				Button.GetComponent<UIButton>().isEnabled = false;
				Bar.GetComponent<UIWidget>().alpha = 1;
				Active = false;
			}
			break;
		// Win counter from GetAchieveOnlyWin against WinNTimesWithoutASingleLoseCount, with the
		// same per-tier unlock rule.
		case Achievements.WinNTimesWithoutASingleLose:
			if(GameStats.GetAchieveOnlyWin() >= AchieveInformation.WinNTimesWithoutASingleLoseCount[0] && GameStats.GetAchieveOnlyWin() < AchieveInformation.WinNTimesWithoutASingleLoseCount[1]) {
				if(GameStats.GetAchieveOnlyWinButton() == 0){
					Button.GetComponent<UIButton>().isEnabled = true;
					Bar.GetComponent<UIWidget>().alpha = 0;
					Active = true;
				} else {
					Button.GetComponent<UIButton>().isEnabled = false;
					Bar.GetComponent<UIWidget>().alpha = 1;
					Active = false;
				}
			} else if(GameStats.GetAchieveOnlyWin() >= AchieveInformation.WinNTimesWithoutASingleLoseCount[1] && GameStats.GetAchieveOnlyWin() < AchieveInformation.WinNTimesWithoutASingleLoseCount[2]) {
				if(GameStats.GetAchieveOnlyWinButton() < 2){
					Button.GetComponent<UIButton>().isEnabled = true;
					Bar.GetComponent<UIWidget>().alpha = 0;
					Active = true;
				} else {
					Button.GetComponent<UIButton>().isEnabled = false;
					Bar.GetComponent<UIWidget>().alpha = 1;
					Active = false;
				}
			} else if(GameStats.GetAchieveOnlyWin() >= AchieveInformation.WinNTimesWithoutASingleLoseCount[2]){
				if(GameStats.GetAchieveOnlyWinButton() < 3){
					Button.GetComponent<UIButton>().isEnabled = true;
					Bar.GetComponent<UIWidget>().alpha = 0;
					Active = true;
				} else {
					Button.GetComponent<UIButton>().isEnabled = false;
					Bar.GetComponent<UIWidget>().alpha = 1;
					Active = false;
				}
			} else {
				Button.GetComponent<UIButton>().isEnabled = false;
				Bar.GetComponent<UIWidget>().alpha = 1;
				Active = false;
			}
			break;
		// Kinds without a case fall back to the kill counter and its claim count, matching
		// AchieveButton's default case.
		default:
			if(GameStats.GetAchieveKill() >= AchieveInformation.KillNEnemiesCount[0] && GameStats.GetAchieveKill() < AchieveInformation.KillNEnemiesCount[1]) {
				if(GameStats.GetAchieveKillButton() == 0){
					Button.GetComponent<UIButton>().isEnabled = true;
					Bar.GetComponent<UIWidget>().alpha = 0;
					Active = true;
				} else {
					Button.GetComponent<UIButton>().isEnabled = false;
					Bar.GetComponent<UIWidget>().alpha = 1;
					Active = false;
				}
			} else if(GameStats.GetAchieveKill() >= AchieveInformation.KillNEnemiesCount[1] && GameStats.GetAchieveKill() < AchieveInformation.KillNEnemiesCount[2]) {
				if(GameStats.GetAchieveKillButton() < 2){
					Button.GetComponent<UIButton>().isEnabled = true;
					Bar.GetComponent<UIWidget>().alpha = 0;
					Active = true;
				} else {
					Button.GetComponent<UIButton>().isEnabled = false;
					Bar.GetComponent<UIWidget>().alpha = 1;
					Active = false;
				}
			} else if(GameStats.GetAchieveKill() >= AchieveInformation.KillNEnemiesCount[2]){
				if(GameStats.GetAchieveKillButton() < 3){
					Button.GetComponent<UIButton>().isEnabled = true;
					Bar.GetComponent<UIWidget>().alpha = 0;
					Active = true;
				} else {
					Button.GetComponent<UIButton>().isEnabled = false;
					Bar.GetComponent<UIWidget>().alpha = 1;
					Active = false;
				}
			} else {
				Button.GetComponent<UIButton>().isEnabled = false;
				Bar.GetComponent<UIWidget>().alpha = 1;
				Active = false;
			}
			break;
		}
		// Published last, so Achieve.Active matches what the widgets show; AchieveButton clears it
		// on click.
		Achieve.Active = Active;
	}
}
