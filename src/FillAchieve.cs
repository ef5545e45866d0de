/*
 * Shows progress of one achievement toward its current threshold, as count/target text on a
 * UILabel and as a fill amount on a UI2DSprite, whichever of the two sit on the same GameObject.
 * Start copies the kind from the linked AchieveObject, runs Call once and subscribes it to
 * MenuAgregator.CallAchieveEvent; OnDestroy removes the subscription. Call picks the target from
 * the stat alone, without the button values that DiscriptionAchieve also weighs, so the two
 * components can name different targets.
 */
using UnityEngine;

public class FillAchieve : MonoBehaviour {
	/// <summary>
	/// This field is public but Start overwrites it from Achieve, so a value set here in the
	/// Inspector does not reach Call.
	/// </summary>
	public Achievements Achive;
	/// <summary>
	/// This must be assigned before Start, which reads its Achive. A missing reference throws there
	/// and leaves this component unsubscribed.
	/// </summary>
	public AchieveObject Achieve;
	
	/// <summary>
	/// Picks the first threshold the stat has not reached, falling back to the last one, then
	/// writes the stat and the target to whichever components exist. With thresholds {10, 50, 100},
	/// 5 kills give 5/10, 30 give 30/50, 70 give 70/100 and 120 give 120/100. With 30 kills and
	/// button value 0, DiscriptionAchieve names 10 while this shows 30/50.
	/// </summary>
	void Call () {
		// Each named case repeats the same three-branch choice with its own stat getter and
		// threshold array, and the default copies the kill case, so all eight blocks have to
		// change together.
		switch(Achive){
		case Achievements.KillNEnemies:
			if(GameStats.GetAchieveKill()<AchieveInformation.KillNEnemiesCount[0]){
				// The implicit Unity object check lets one script serve a label, a sprite or both;
				// a missing component is skipped.
				if(gameObject.GetComponent<UILabel>()){
					// The text is the raw stat, a slash and the target, with no wording from
					// Words.GetWords.
					gameObject.GetComponent<UILabel>().text = GameStats.GetAchieveKill()+"/"+AchieveInformation.KillNEnemiesCount[0];
				}
				if(gameObject.GetComponent<UI2DSprite>()){
					// A threshold of 0 would produce Infinity or NaN here.
					gameObject.GetComponent<UI2DSprite>().fillAmount = GameStats.GetAchieveKill()/AchieveInformation.KillNEnemiesCount[0];
				}
			}else if(GameStats.GetAchieveKill()<AchieveInformation.KillNEnemiesCount[1]){
				if(gameObject.GetComponent<UILabel>()){
					gameObject.GetComponent<UILabel>().text = GameStats.GetAchieveKill()+"/"+AchieveInformation.KillNEnemiesCount[1];
				}
				if(gameObject.GetComponent<UI2DSprite>()){
					gameObject.GetComponent<UI2DSprite>().fillAmount = GameStats.GetAchieveKill()/AchieveInformation.KillNEnemiesCount[1];
				}
			}else if(GameStats.GetAchieveKill()>=AchieveInformation.KillNEnemiesCount[1]){
				if(gameObject.GetComponent<UILabel>()){
					gameObject.GetComponent<UILabel>().text = GameStats.GetAchieveKill()+"/"+AchieveInformation.KillNEnemiesCount[2];
				}
				if(gameObject.GetComponent<UI2DSprite>()){
					gameObject.GetComponent<UI2DSprite>().fillAmount = GameStats.GetAchieveKill()/AchieveInformation.KillNEnemiesCount[2];
				}
			}
			break;
		// Same choice with the destroy stat and DestroyNBuildingsCount; no button value is read.
		case Achievements.DestroyNBuildings:
			if(GameStats.GetAchieveDestroy()<AchieveInformation.DestroyNBuildingsCount[0]){
				if(gameObject.GetComponent<UILabel>()){
					gameObject.GetComponent<UILabel>().text = GameStats.GetAchieveDestroy()+"/"+AchieveInformation.DestroyNBuildingsCount[0];
				}
				if(gameObject.GetComponent<UI2DSprite>()){
					gameObject.GetComponent<UI2DSprite>().fillAmount = GameStats.GetAchieveDestroy()/AchieveInformation.DestroyNBuildingsCount[0];
				}
			}else if(GameStats.GetAchieveDestroy()<AchieveInformation.DestroyNBuildingsCount[1]){
				if(gameObject.GetComponent<UILabel>()){
					gameObject.GetComponent<UILabel>().text = GameStats.GetAchieveDestroy()+"/"+AchieveInformation.DestroyNBuildingsCount[1];
				}
				if(gameObject.GetComponent<UI2DSprite>()){
					gameObject.GetComponent<UI2DSprite>().fillAmount = GameStats.GetAchieveDestroy()/AchieveInformation.DestroyNBuildingsCount[1];
				}
			}else if(GameStats.GetAchieveDestroy()>=AchieveInformation.DestroyNBuildingsCount[1]){
				if(gameObject.GetComponent<UILabel>()){
					gameObject.GetComponent<UILabel>().text = GameStats.GetAchieveDestroy()+"/"+AchieveInformation.DestroyNBuildingsCount[2];
				}
				if(gameObject.GetComponent<UI2DSprite>()){
					gameObject.GetComponent<UI2DSprite>().fillAmount = GameStats.GetAchieveDestroy()/AchieveInformation.DestroyNBuildingsCount[2];
				}
			}
			break;
		// Same three branches with the spell stat and CastNSpellsCount.
		case Achievements.CastNSpells:
			if(GameStats.GetAchieveSpells()<AchieveInformation.CastNSpellsCount[0]){
				if(gameObject.GetComponent<UILabel>()){
					gameObject.GetComponent<UILabel>().text = GameStats.GetAchieveSpells()+"/"+AchieveInformation.CastNSpellsCount[0];
				}
				if(gameObject.GetComponent<UI2DSprite>()){
					gameObject.GetComponent<UI2DSprite>().fillAmount = GameStats.GetAchieveSpells()/AchieveInformation.CastNSpellsCount[0];
				}
			}else if(GameStats.GetAchieveSpells()<AchieveInformation.CastNSpellsCount[1]){
				if(gameObject.GetComponent<UILabel>()){
					gameObject.GetComponent<UILabel>().text = GameStats.GetAchieveSpells()+"/"+AchieveInformation.CastNSpellsCount[1];
				}
				if(gameObject.GetComponent<UI2DSprite>()){
					gameObject.GetComponent<UI2DSprite>().fillAmount = GameStats.GetAchieveSpells()/AchieveInformation.CastNSpellsCount[1];
				}
			}else if(GameStats.GetAchieveSpells()>=AchieveInformation.CastNSpellsCount[1]){
				if(gameObject.GetComponent<UILabel>()){
					gameObject.GetComponent<UILabel>().text = GameStats.GetAchieveSpells()+"/"+AchieveInformation.CastNSpellsCount[2];
				}
				if(gameObject.GetComponent<UI2DSprite>()){
					gameObject.GetComponent<UI2DSprite>().fillAmount = GameStats.GetAchieveSpells()/AchieveInformation.CastNSpellsCount[2];
				}
			}
			break;
		// Same three branches with the summon stat and SummonNCreaturesCount.
		case Achievements.SummonNCreatures:
			if(GameStats.GetAchieveSummon()<AchieveInformation.SummonNCreaturesCount[0]){
				if(gameObject.GetComponent<UILabel>()){
					gameObject.GetComponent<UILabel>().text = GameStats.GetAchieveSummon()+"/"+AchieveInformation.SummonNCreaturesCount[0];
				}
				if(gameObject.GetComponent<UI2DSprite>()){
					gameObject.GetComponent<UI2DSprite>().fillAmount = GameStats.GetAchieveSummon()/AchieveInformation.SummonNCreaturesCount[0];
				}
			}else if(GameStats.GetAchieveSummon()<AchieveInformation.SummonNCreaturesCount[1]){
				if(gameObject.GetComponent<UILabel>()){
					gameObject.GetComponent<UILabel>().text = GameStats.GetAchieveSummon()+"/"+AchieveInformation.SummonNCreaturesCount[1];
				}
				if(gameObject.GetComponent<UI2DSprite>()){
					gameObject.GetComponent<UI2DSprite>().fillAmount = GameStats.GetAchieveSummon()/AchieveInformation.SummonNCreaturesCount[1];
				}
			}else if(GameStats.GetAchieveSummon()>=AchieveInformation.SummonNCreaturesCount[1]){
				if(gameObject.GetComponent<UILabel>()){
					gameObject.GetComponent<UILabel>().text = GameStats.GetAchieveSummon()+"/"+AchieveInformation.SummonNCreaturesCount[2];
				}
				if(gameObject.GetComponent<UI2DSprite>()){
					gameObject.GetComponent<UI2DSprite>().fillAmount = GameStats.GetAchieveSummon()/AchieveInformation.SummonNCreaturesCount[2];
				}
			}
			break;
		// Same three branches with the silver stat and EarnNSilverCount.
		case Achievements.EarnNSilver:
			if(GameStats.GetAchieveSilver()<AchieveInformation.EarnNSilverCount[0]){
				if(gameObject.GetComponent<UILabel>()){
					gameObject.GetComponent<UILabel>().text = GameStats.GetAchieveSilver()+"/"+AchieveInformation.EarnNSilverCount[0];
				}
				if(gameObject.GetComponent<UI2DSprite>()){
					gameObject.GetComponent<UI2DSprite>().fillAmount = GameStats.GetAchieveSilver()/AchieveInformation.EarnNSilverCount[0];
				}
			}else if(GameStats.GetAchieveSilver()<AchieveInformation.EarnNSilverCount[1]){
				if(gameObject.GetComponent<UILabel>()){
					gameObject.GetComponent<UILabel>().text = GameStats.GetAchieveSilver()+"/"+AchieveInformation.EarnNSilverCount[1];
				}
				if(gameObject.GetComponent<UI2DSprite>()){
					gameObject.GetComponent<UI2DSprite>().fillAmount = GameStats.GetAchieveSilver()/AchieveInformation.EarnNSilverCount[1];
				}
			}else if(GameStats.GetAchieveSilver()>=AchieveInformation.EarnNSilverCount[1]){
				if(gameObject.GetComponent<UILabel>()){
					gameObject.GetComponent<UILabel>().text = GameStats.GetAchieveSilver()+"/"+AchieveInformation.EarnNSilverCount[2];
				}
				if(gameObject.GetComponent<UI2DSprite>()){
					gameObject.GetComponent<UI2DSprite>().fillAmount = GameStats.GetAchieveSilver()/AchieveInformation.EarnNSilverCount[2];
				}
			}
			break;
		// Same three branches with the gold stat and EarnNGoldCount.
		case Achievements.EarnNGold:
			if(GameStats.GetAchieveGold()<AchieveInformation.EarnNGoldCount[0]){
				if(gameObject.GetComponent<UILabel>()){
					gameObject.GetComponent<UILabel>().text = GameStats.GetAchieveGold()+"/"+AchieveInformation.EarnNGoldCount[0];
				}
				if(gameObject.GetComponent<UI2DSprite>()){
					gameObject.GetComponent<UI2DSprite>().fillAmount = GameStats.GetAchieveGold()/AchieveInformation.EarnNGoldCount[0];
				}
			}else if(GameStats.GetAchieveGold()<AchieveInformation.EarnNGoldCount[1]){
				if(gameObject.GetComponent<UILabel>()){
					gameObject.GetComponent<UILabel>().text = GameStats.GetAchieveGold()+"/"+AchieveInformation.EarnNGoldCount[1];
				}
				if(gameObject.GetComponent<UI2DSprite>()){
					gameObject.GetComponent<UI2DSprite>().fillAmount = GameStats.GetAchieveGold()/AchieveInformation.EarnNGoldCount[1];
				}
			}else if(GameStats.GetAchieveGold()>=AchieveInformation.EarnNGoldCount[1]){
				if(gameObject.GetComponent<UILabel>()){
					gameObject.GetComponent<UILabel>().text = GameStats.GetAchieveGold()+"/"+AchieveInformation.EarnNGoldCount[2];
				}
				if(gameObject.GetComponent<UI2DSprite>()){
					gameObject.GetComponent<UI2DSprite>().fillAmount = GameStats.GetAchieveGold()/AchieveInformation.EarnNGoldCount[2];
				}
			}
			break;
		// Same three branches with the only-win stat and WinNTimesWithoutASingleLoseCount.
		case Achievements.WinNTimesWithoutASingleLose:
			if(GameStats.GetAchieveOnlyWin()<AchieveInformation.WinNTimesWithoutASingleLoseCount[0]){
				if(gameObject.GetComponent<UILabel>()){
					gameObject.GetComponent<UILabel>().text = GameStats.GetAchieveOnlyWin()+"/"+AchieveInformation.WinNTimesWithoutASingleLoseCount[0];
				}
				if(gameObject.GetComponent<UI2DSprite>()){
					gameObject.GetComponent<UI2DSprite>().fillAmount = GameStats.GetAchieveOnlyWin()/AchieveInformation.WinNTimesWithoutASingleLoseCount[0];
				}
			}else if(GameStats.GetAchieveOnlyWin()<AchieveInformation.WinNTimesWithoutASingleLoseCount[1]){
				if(gameObject.GetComponent<UILabel>()){
					gameObject.GetComponent<UILabel>().text = GameStats.GetAchieveOnlyWin()+"/"+AchieveInformation.WinNTimesWithoutASingleLoseCount[1];
				}
				if(gameObject.GetComponent<UI2DSprite>()){
					gameObject.GetComponent<UI2DSprite>().fillAmount = GameStats.GetAchieveOnlyWin()/AchieveInformation.WinNTimesWithoutASingleLoseCount[1];
				}
			}else if(GameStats.GetAchieveOnlyWin()>=AchieveInformation.WinNTimesWithoutASingleLoseCount[1]){
				if(gameObject.GetComponent<UILabel>()){
					gameObject.GetComponent<UILabel>().text = GameStats.GetAchieveOnlyWin()+"/"+AchieveInformation.WinNTimesWithoutASingleLoseCount[2];
				}
				if(gameObject.GetComponent<UI2DSprite>()){
					gameObject.GetComponent<UI2DSprite>().fillAmount = GameStats.GetAchieveOnlyWin()/AchieveInformation.WinNTimesWithoutASingleLoseCount[2];
				}
			}
			break;
		// Taken for any Achievements value without its own case; it falls back to the kill stat
		// and thresholds.
		default:
			if(GameStats.GetAchieveKill()<AchieveInformation.KillNEnemiesCount[0]){
				if(gameObject.GetComponent<UILabel>()){
					gameObject.GetComponent<UILabel>().text = GameStats.GetAchieveKill()+"/"+AchieveInformation.KillNEnemiesCount[0];
				}
				if(gameObject.GetComponent<UI2DSprite>()){
					gameObject.GetComponent<UI2DSprite>().fillAmount = GameStats.GetAchieveKill()/AchieveInformation.KillNEnemiesCount[0];
				}
			}else if(GameStats.GetAchieveKill()<AchieveInformation.KillNEnemiesCount[1]){
				if(gameObject.GetComponent<UILabel>()){
					gameObject.GetComponent<UILabel>().text = GameStats.GetAchieveKill()+"/"+AchieveInformation.KillNEnemiesCount[1];
				}
				if(gameObject.GetComponent<UI2DSprite>()){
					gameObject.GetComponent<UI2DSprite>().fillAmount = GameStats.GetAchieveKill()/AchieveInformation.KillNEnemiesCount[1];
				}
			}else if(GameStats.GetAchieveKill()>=AchieveInformation.KillNEnemiesCount[1]){
				if(gameObject.GetComponent<UILabel>()){
					gameObject.GetComponent<UILabel>().text = GameStats.GetAchieveKill()+"/"+AchieveInformation.KillNEnemiesCount[2];
				}
				if(gameObject.GetComponent<UI2DSprite>()){
					gameObject.GetComponent<UI2DSprite>().fillAmount = GameStats.GetAchieveKill()/AchieveInformation.KillNEnemiesCount[2];
				}
			}
			break;
		}
	}

	void Start () {
		// Set before the first Call, which switches on this value.
		Achive = Achieve.Achive;
		// Fills the components at once instead of waiting for the first raise of the event.
		Call ();
		// Each later raise of the event refreshes the progress from the stats at that moment.
		MenuAgregator.CallAchieveEvent += Call;
	}
	
	void OnDestroy(){
		// Removes the handler so the event reached through MenuAgregator stops calling Call on a
		// destroyed component.
		MenuAgregator.CallAchieveEvent -= Call;
	}
}
