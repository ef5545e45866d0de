/*
 * Sets a spell or character up for the Light or Dark side. Review sets the object's own layer and
 * pushes side-specific masks into whichever mover, heal, damage, tutorial and targeting components
 * share the GameObject. It then marks any CharacterStats as player or enemy. Start runs Review
 * once, and it is public so it can be run again after Side changes.
 */
using UnityEngine;

public class MagicSide : MonoBehaviour {

	public string LayerForLight = "Heal1";
	public string LayerForDark = "Heal2";
	
	public LayerMask LayerForLightPlayer;
	public LayerMask LayerForDarkPlayer;
	public LayerMask LayerForLightBuildings;
	public LayerMask LayerForDarkBuildings;
	public LayerMask LayerForLightAll;
	public LayerMask LayerForDarkAll;
	
	public string LayerForLightBuilding = "Building1";
	public string LayerForDarkBuilding = "Building2";
	
	public string Side = "Light";
	
	
	private MagicalFX.FX_Direction_Mover fx_direction_mover;
	private HealObject healobject;
	private DamageObject damageobject;
	private TutorialCast tutorialcast;
	private TargetSystem targetsystem;
	private CharacterStats characterstats;
	
	/// <summary>
	/// Each sibling component is looked up and cached only if present; an absent one keeps its
	/// field unchanged and is skipped below.
	/// </summary>
	public void Review(){
		if (gameObject.GetComponent<MagicalFX.FX_Direction_Mover>()){
			fx_direction_mover =  gameObject.GetComponent<MagicalFX.FX_Direction_Mover>();
		}
		if (gameObject.GetComponent<HealObject>()){
			healobject =  gameObject.GetComponent<HealObject>();
		}
		if (gameObject.GetComponent<DamageObject>()){
			damageobject =  gameObject.GetComponent<DamageObject>();
		}
		if (gameObject.GetComponent<TutorialCast>()){
			tutorialcast =  gameObject.GetComponent<TutorialCast>();
		}
		if (gameObject.GetComponent<CharacterStats>()){
			characterstats =  gameObject.GetComponent<CharacterStats>();
		}
		if (gameObject.GetComponent<TargetSystem>()){
			targetsystem =  gameObject.GetComponent<TargetSystem>();
		}
		// Only the exact string "Light" takes this branch; any other Side value gets the dark
		// layer and masks.
		if (Side == "Light"){
			gameObject.layer = LayerMask.NameToLayer(LayerForLight);
			if (fx_direction_mover){
				fx_direction_mover.Layer=LayerForLightPlayer;
			}
			if (targetsystem){
				targetsystem.maskForEnemy = LayerForLightPlayer;
				targetsystem.maskForBuilding = LayerForLightBuildings;
				targetsystem.maskForAllEnemy = LayerForLightAll;
			}
			if (healobject){
				healobject.maskForAllEnemy = LayerForLightPlayer;
			}
			if (damageobject){
				damageobject.maskForAllEnemy = LayerForLightPlayer;
			}
			if (tutorialcast){
				tutorialcast.maskForAllEnemy = LayerForLightPlayer;
			}
		} else {
			gameObject.layer = LayerMask.NameToLayer(LayerForDark);
			if (fx_direction_mover){
				fx_direction_mover.Layer=LayerForDarkPlayer;
			}
			if (targetsystem){
				targetsystem.maskForEnemy = LayerForDarkPlayer;
				targetsystem.maskForBuilding = LayerForDarkBuildings;
				targetsystem.maskForAllEnemy = LayerForDarkAll;
			}
			if (healobject){
				healobject.maskForAllEnemy = LayerForDarkPlayer;
			}
			if (damageobject){
				damageobject.maskForAllEnemy = LayerForDarkPlayer;
			}
			if (tutorialcast){
				tutorialcast.maskForAllEnemy = LayerForDarkPlayer;
			}
		}
		// A hero whose Side equals the local player's side becomes Player/Player; any other
		// becomes Enemy/Bot.
		if (GameStats.GetSide() == Side){
			if (characterstats){
				characterstats.TypeOfHero = TypeOfHero.Player;
				characterstats.TypeOfPlayer = TypeOfPlayer.Player;
			}
		} else {
			if (characterstats){
				characterstats.TypeOfHero = TypeOfHero.Enemy;
				characterstats.TypeOfPlayer = TypeOfPlayer.Bot;
			}
		}
	}
	
	// Use this for initialization
	void Start () {
		Review();
	}
	
	/// <summary>
	/// Chooses by the local player's side in GameStats, not this object's Side: with the defaults a
	/// Light player gets "AttackHeal1", any other "AttackHeal2".
	/// </summary>
	public string GetLayer(){
		if (GameStats.GetSide() == "Light"){
			return "Attack"+LayerForLight;
		} else {
			return "Attack"+LayerForDark;
		}
	}
	
	/// <summary>
	/// Returns the opposite side's layer, e.g. Side "Light" yields "Heal2".
	/// </summary>
	public string GetLayerTarget(){
		if (Side == "Light"){
			return LayerForDark;
		} else {
			return LayerForLight;
		}
	}
	
	/// <summary>
	/// Returns the opposite side's building layer, e.g. Side "Light" yields "Building2".
	/// </summary>
	public string GetLayerBuilding(){
		if (Side == "Light"){
			return LayerForDarkBuilding;
		} else {
			return LayerForLightBuilding;
		}
	}
	
	/// <summary>
	/// Like GetLayer, this is keyed on the player's side in GameStats.
	/// </summary>
	public LayerMask GetLayerMask(){
		if (GameStats.GetSide() == "Light"){
			return LayerForLightAll;
		} else {
			return LayerForDarkAll;
		}
	}
}
