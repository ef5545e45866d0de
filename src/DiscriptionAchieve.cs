/*
 * Shows the next target of one achievement as text on the UILabel of the same GameObject. Start
 * copies the achievement kind from the linked AchieveObject, fills the label once, and subscribes
 * Call to MenuAgregator.CallAchieveEvent. Each raise of that event then rebuilds the text from the
 * current GameStats values, and OnDestroy removes the subscription. Call takes a template from
 * Words.GetWords for the kind, picks one of the three AchieveInformation thresholds from the stat
 * and its button value, and writes that threshold in place of X.
 */
using UnityEngine;

public class DiscriptionAchieve : MonoBehaviour {
	/// <summary>
	/// Working text for the label. Each Call resets it to a fresh template before replacing X, so
	/// no text from an earlier call carries over.
	/// </summary>
	string description ;
	/// <summary>
	/// Start reads this once, so it must be assigned before Start runs. A missing reference throws
	/// there and leaves the label unfilled and unsubscribed.
	/// </summary>
	public AchieveObject Achieve;
	/// <summary>
	/// Cached copy of the kind taken from Achieve in Start. Call switches on this copy, so a later
	/// change to Achieve.Achive is not seen by this component.
	/// </summary>
	Achievements Achive;
	// Use this for initialization
	void Start () {
		// This must come before the first Call, which switches on this field; until then the field
		// holds the enum's default value.
		Achive = Achieve.Achive;
		// Fills the label right away instead of waiting for the first raise of the event.
		Call ();
		// Subscribed after the first Call, so each later raise of the event refreshes the label
		// with the stats at that moment.
		MenuAgregator.CallAchieveEvent += Call;
	}

	void OnDestroy(){
		// The event is reached through the MenuAgregator type, so its handler list would otherwise
		// keep calling Call on this component after its GameObject is destroyed.
		MenuAgregator.CallAchieveEvent -= Call;
	}

	/// <summary>
	/// Picks the target from three ascending thresholds in the Count arrays, using the stat value
	/// and the matching Button value. Within tier 0 the lower target is shown only while the button
	/// value is 0, and within tier 1 only while it is below 2. Otherwise the next target is shown; a
	/// lower tier passed unclaimed is shown first, as AchieveButton pays it first. For
	/// example, with thresholds {10, 50, 100}, 30 kills and a button value of 1, the label shows
	/// 50.
	/// </summary>
	void Call(){
		// Each named case repeats the same four-branch choice with its own stat getter, button
		// getter and threshold array, and the default case copies the kill case. A change to the
		// rule therefore means editing all eight blocks alike.
		switch(Achive){
		case Achievements.KillNEnemies:
			// The key names N but Replace looks for X, so the text Words.GetWords returns has to
			// contain X. If it does not, the template is shown unchanged; any other X in the text
			// is replaced as well.
			description = Words.GetWords ("Kill N enemies");
			// Tier 0 branch, taken once the first threshold is reached and either the second is
			// not reached or the button value is still below 1. With thresholds {10, 50, 100},
			// both 30 kills and 120 kills with button 0 show 10.
			if(GameStats.GetAchieveKill()>=AchieveInformation.KillNEnemiesCount[0]&&(GameStats.GetAchieveKill()<AchieveInformation.KillNEnemiesCount[1]||GameStats.GetAchieveKillButton()<1)){
				if(GameStats.GetAchieveKillButton()==0){
					description = description.Replace("X", AchieveInformation.KillNEnemiesCount[0]+"");
				}else{
					description = description.Replace("X", AchieveInformation.KillNEnemiesCount[1]+"");
				}
			}else if(GameStats.GetAchieveKill()>=AchieveInformation.KillNEnemiesCount[1]&&(GameStats.GetAchieveKill()<AchieveInformation.KillNEnemiesCount[2]||GameStats.GetAchieveKillButton()<2)){
				if(GameStats.GetAchieveKillButton()<2){
					description = description.Replace("X", AchieveInformation.KillNEnemiesCount[1]+"");
				}else{
					description = description.Replace("X", AchieveInformation.KillNEnemiesCount[2]+"");
				}
			}else if(GameStats.GetAchieveKill()>=AchieveInformation.KillNEnemiesCount[2]){
				description = description.Replace("X", AchieveInformation.KillNEnemiesCount[2]+"");
			}else{
				description = description.Replace("X", AchieveInformation.KillNEnemiesCount[0]+"");
			}
			break;
		// Same choice as the kill case, driven by the destroy stat, its button value and
		// DestroyNBuildingsCount.
		case Achievements.DestroyNBuildings:
			description = Words.GetWords ("Destroy N buildings");
			if(GameStats.GetAchieveDestroy()>=AchieveInformation.DestroyNBuildingsCount[0]&&(GameStats.GetAchieveDestroy()<AchieveInformation.DestroyNBuildingsCount[1]||GameStats.GetAchieveDestroyButton()<1)){
				if(GameStats.GetAchieveDestroyButton()==0){
					description = description.Replace("X", AchieveInformation.DestroyNBuildingsCount[0]+"");
				}else{
					description = description.Replace("X", AchieveInformation.DestroyNBuildingsCount[1]+"");
				}
			}else if(GameStats.GetAchieveDestroy()>=AchieveInformation.DestroyNBuildingsCount[1]&&(GameStats.GetAchieveDestroy()<AchieveInformation.DestroyNBuildingsCount[2]||GameStats.GetAchieveDestroyButton()<2)){
				if(GameStats.GetAchieveDestroyButton()<2){
					description = description.Replace("X", AchieveInformation.DestroyNBuildingsCount[1]+"");
				}else{
					description = description.Replace("X", AchieveInformation.DestroyNBuildingsCount[2]+"");
				}
			}else if(GameStats.GetAchieveDestroy()>=AchieveInformation.DestroyNBuildingsCount[2]){
				description = description.Replace("X", AchieveInformation.DestroyNBuildingsCount[2]+"");
			}else{
				description = description.Replace("X", AchieveInformation.DestroyNBuildingsCount[0]+"");
			}
			break;
		// Same choice again, with the spell stat, its button value and CastNSpellsCount.
		case Achievements.CastNSpells:
			description = Words.GetWords ("Cast N spells");
			if(GameStats.GetAchieveSpells()>=AchieveInformation.CastNSpellsCount[0]&&(GameStats.GetAchieveSpells()<AchieveInformation.CastNSpellsCount[1]||GameStats.GetAchieveSpellsButton()<1)){
				if(GameStats.GetAchieveSpellsButton()==0){
					description = description.Replace("X", AchieveInformation.CastNSpellsCount[0]+"");
				}else{
					description = description.Replace("X", AchieveInformation.CastNSpellsCount[1]+"");
				}
			}else if(GameStats.GetAchieveSpells()>=AchieveInformation.CastNSpellsCount[1]&&(GameStats.GetAchieveSpells()<AchieveInformation.CastNSpellsCount[2]||GameStats.GetAchieveSpellsButton()<2)){
				if(GameStats.GetAchieveSpellsButton()<2){
					description = description.Replace("X", AchieveInformation.CastNSpellsCount[1]+"");
				}else{
					description = description.Replace("X", AchieveInformation.CastNSpellsCount[2]+"");
				}
			}else if(GameStats.GetAchieveSpells()>=AchieveInformation.CastNSpellsCount[2]){
				description = description.Replace("X", AchieveInformation.CastNSpellsCount[2]+"");
			}else{
				description = description.Replace("X", AchieveInformation.CastNSpellsCount[0]+"");
			}
			break;
		case Achievements.SummonNCreatures:
			description = Words.GetWords ("Summon N creatures");
			if(GameStats.GetAchieveSummon()>=AchieveInformation.SummonNCreaturesCount[0]&&(GameStats.GetAchieveSummon()<AchieveInformation.SummonNCreaturesCount[1]||GameStats.GetAchieveSummonButton()<1)){
				if(GameStats.GetAchieveSummonButton()==0){
					description = description.Replace("X", AchieveInformation.SummonNCreaturesCount[0]+"");
				}else{
					description = description.Replace("X", AchieveInformation.SummonNCreaturesCount[1]+"");
				}
			}else if(GameStats.GetAchieveSummon()>=AchieveInformation.SummonNCreaturesCount[1]&&(GameStats.GetAchieveSummon()<AchieveInformation.SummonNCreaturesCount[2]||GameStats.GetAchieveSummonButton()<2)){
				if(GameStats.GetAchieveSummonButton()<2){
					description = description.Replace("X", AchieveInformation.SummonNCreaturesCount[1]+"");
				}else{
					description = description.Replace("X", AchieveInformation.SummonNCreaturesCount[2]+"");
				}
			}else if(GameStats.GetAchieveSummon()>=AchieveInformation.SummonNCreaturesCount[2]){
				description = description.Replace("X", AchieveInformation.SummonNCreaturesCount[2]+"");
			}else{
				description = description.Replace("X", AchieveInformation.SummonNCreaturesCount[0]+"");
			}
			break;
		case Achievements.EarnNSilver:
			description = Words.GetWords ("Earn N silver");
			if(GameStats.GetAchieveSilver()>=AchieveInformation.EarnNSilverCount[0]&&(GameStats.GetAchieveSilver()<AchieveInformation.EarnNSilverCount[1]||GameStats.GetAchieveSilverButton()<1)){
				if(GameStats.GetAchieveSilverButton()==0){
					description = description.Replace("X", AchieveInformation.EarnNSilverCount[0]+"");
				}else{
					description = description.Replace("X", AchieveInformation.EarnNSilverCount[1]+"");
				}
			}else if(GameStats.GetAchieveSilver()>=AchieveInformation.EarnNSilverCount[1]&&(GameStats.GetAchieveSilver()<AchieveInformation.EarnNSilverCount[2]||GameStats.GetAchieveSilverButton()<2)){
				if(GameStats.GetAchieveSilverButton()<2){
					description = description.Replace("X", AchieveInformation.EarnNSilverCount[1]+"");
				}else{
					description = description.Replace("X", AchieveInformation.EarnNSilverCount[2]+"");
				}
			}else if(GameStats.GetAchieveSilver()>=AchieveInformation.EarnNSilverCount[2]){
				description = description.Replace("X", AchieveInformation.EarnNSilverCount[2]+"");
			}else{
				description = description.Replace("X", AchieveInformation.EarnNSilverCount[0]+"");
			}
			break;
		case Achievements.EarnNGold:
			description = Words.GetWords ("Earn N gold");
			if(GameStats.GetAchieveGold()>=AchieveInformation.EarnNGoldCount[0]&&(GameStats.GetAchieveGold()<AchieveInformation.EarnNGoldCount[1]||GameStats.GetAchieveGoldButton()<1)){
				if(GameStats.GetAchieveGoldButton()==0){
					description = description.Replace("X", AchieveInformation.EarnNGoldCount[0]+"");
				}else{
					description = description.Replace("X", AchieveInformation.EarnNGoldCount[1]+"");
				}
			}else if(GameStats.GetAchieveGold()>=AchieveInformation.EarnNGoldCount[1]&&(GameStats.GetAchieveGold()<AchieveInformation.EarnNGoldCount[2]||GameStats.GetAchieveGoldButton()<2)){
				if(GameStats.GetAchieveGoldButton()<2){
					description = description.Replace("X", AchieveInformation.EarnNGoldCount[1]+"");
				}else{
					description = description.Replace("X", AchieveInformation.EarnNGoldCount[2]+"");
				}
			}else if(GameStats.GetAchieveGold()>=AchieveInformation.EarnNGoldCount[2]){
				description = description.Replace("X", AchieveInformation.EarnNGoldCount[2]+"");
			}else{
				description = description.Replace("X", AchieveInformation.EarnNGoldCount[0]+"");
			}
			break;
		// Same choice with the only-win stat and its button value; the text for this key also has
		// to contain X.
		case Achievements.WinNTimesWithoutASingleLose:
			description = Words.GetWords ("Win N times without a single lose");
			if(GameStats.GetAchieveOnlyWin()>=AchieveInformation.WinNTimesWithoutASingleLoseCount[0]&&(GameStats.GetAchieveOnlyWin()<AchieveInformation.WinNTimesWithoutASingleLoseCount[1]||GameStats.GetAchieveOnlyWinButton()<1)){
				if(GameStats.GetAchieveOnlyWinButton()==0){
					description = description.Replace("X", AchieveInformation.WinNTimesWithoutASingleLoseCount[0]+"");
				}else{
					description = description.Replace("X", AchieveInformation.WinNTimesWithoutASingleLoseCount[1]+"");
				}
			}else if(GameStats.GetAchieveOnlyWin()>=AchieveInformation.WinNTimesWithoutASingleLoseCount[1]&&(GameStats.GetAchieveOnlyWin()<AchieveInformation.WinNTimesWithoutASingleLoseCount[2]||GameStats.GetAchieveOnlyWinButton()<2)){
				if(GameStats.GetAchieveOnlyWinButton()<2){
					description = description.Replace("X", AchieveInformation.WinNTimesWithoutASingleLoseCount[1]+"");
				}else{
					description = description.Replace("X", AchieveInformation.WinNTimesWithoutASingleLoseCount[2]+"");
				}
			}else if(GameStats.GetAchieveOnlyWin()>=AchieveInformation.WinNTimesWithoutASingleLoseCount[2]){
				description = description.Replace("X", AchieveInformation.WinNTimesWithoutASingleLoseCount[2]+"");
			}else{
				description = description.Replace("X", AchieveInformation.WinNTimesWithoutASingleLoseCount[0]+"");
			}
			break;
		default:
			// Reached for any Achievements value without its own case. The literal text is used as
			// is, without Words.GetWords, and the kill stats and thresholds supply the number.
			description = "Kill X enemies";
			if(GameStats.GetAchieveKill()>=AchieveInformation.KillNEnemiesCount[0]&&(GameStats.GetAchieveKill()<AchieveInformation.KillNEnemiesCount[1]||GameStats.GetAchieveKillButton()<1)){
				if(GameStats.GetAchieveKillButton()==0){
					description = description.Replace("X", AchieveInformation.KillNEnemiesCount[0]+"");
				}else{
					description = description.Replace("X", AchieveInformation.KillNEnemiesCount[1]+"");
				}
			}else if(GameStats.GetAchieveKill()>=AchieveInformation.KillNEnemiesCount[1]&&(GameStats.GetAchieveKill()<AchieveInformation.KillNEnemiesCount[2]||GameStats.GetAchieveKillButton()<2)){
				if(GameStats.GetAchieveKillButton()<2){
					description = description.Replace("X", AchieveInformation.KillNEnemiesCount[1]+"");
				}else{
					description = description.Replace("X", AchieveInformation.KillNEnemiesCount[2]+"");
				}
			}else if(GameStats.GetAchieveKill()>=AchieveInformation.KillNEnemiesCount[2]){
				description = description.Replace("X", AchieveInformation.KillNEnemiesCount[2]+"");
			}else{
				description = description.Replace("X", AchieveInformation.KillNEnemiesCount[0]+"");
			}
			break;
		}
		// The UILabel is looked up on each call. A GameObject without a UILabel makes this line
		// throw after the text has been built.
		gameObject.GetComponent<UILabel> ().text = description;
	}
}
