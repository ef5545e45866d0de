/*
 * Spawns the bot opponent's spells and summoned units. Create picks a target and dispatches by
 * spell type: friendly casts and ground effects go to the friend with the lowest health fraction,
 * while hostile casts, hostile ground effects and summons go to the enemy with the highest
 * DegreeOfDanger. Spawned spells and units are parented under the object tagged "Monster" with
 * unit local scale, and a MagicSide on them gets the side opposite the player's. A summon first
 * places a rune, waits 2.5 seconds in a coroutine, then spawns the units with health bars. Awake
 * must run before Create because it sets the static instance and finds Monster.
 */
using UnityEngine;
using System.Collections;
using MagicalFX;

public class BotMagicClass : MonoBehaviour {
	/// <summary>
	/// Target searches use Radius * 1.1, so the default 100 gives a 110 unit sphere.
	/// </summary>
	public float Radius = 100;
	/// <summary>
	/// Refilled on every NumberOfTargetForEnemy call.
	/// </summary>
	public Collider[] CollForEnemy;
	private Collider[] CollForFriends;
	public LayerMask enemylayer;
	public LayerMask friendlayer;
	public LayerMask localayer;
	/// <summary>
	/// Added to the target position when aiming casts, so a nonzero value shifts the aim point.
	/// </summary>
	public Vector3 Deviation ;
	private RaycastHit hit;
	private Ray ray;
	private GameObject Monster;
	private Vector3 positionLook;
	public static BotMagicClass instance;
	
	
	public bool Test = false;
	
	
	/// <summary>
	/// Per-call buffers for target scoring; the arrays are reallocated to the collider count on
	/// each search.
	/// </summary>
	private float[] DangerousForHeal;
	private float MaxDangerousForHeal;
	private float[] DangerousForDamage;
	private float MaxDangerousForDamage;
	
	void Awake(){
		instance = this;
		Monster = GameObject.FindGameObjectWithTag ("Monster");
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
	/// <summary>
	/// Nothing is spawned once WinClass.end is set. Any TypeMagic other than the four named values
	/// falls through to a summon, which is the only branch that uses CountUnits.
	/// </summary>
	public void Create(TypeMagic TM, int Num , int CountUnits){
		if (!WinClass.end) {
			if (TM == TypeMagic.GoodCast) {
				CreateGoodCast (Num, NumberOfTargetForFriends ());
			} else if (TM == TypeMagic.BadCast) {
				CreateBadCast(Num, NumberOfTargetForEnemy());
			} else if (TM == TypeMagic.GoodMagicOnEarth) {
				CreateGoodArea(Num, NumberOfTargetForFriends());
			} else if (TM == TypeMagic.BadMagicOnEarth) {
				CreateBadArea(Num, NumberOfTargetForEnemy());
			} else {
				CreateCharacterOnEarth(Num, NumberOfTargetForEnemy() , CountUnits );
			}
		}
	}
	
	
	/// <summary>
	/// A null or destroyed Target spawns nothing. The spell starts at the bot's position and faces
	/// Target + Deviation; e.g. bot at (0,40,85), target at (10,0,0), zero Deviation gives
	/// direction (10,-40,-85) normalized.
	/// </summary>
	public void CreateBadCast(int Num, Transform Target){
		if (Target) {
			GameObject g = ((GameObject)Instantiate(AllMagicClass.instance.BadCast[Num], this.transform.position, AllMagicClass.instance.BadCast[Num].transform.rotation));
			if(g.GetComponent<MagicSide>()!=null){
				g.GetComponent<MagicSide>().Side = GameStats.GetSide() == "Light" ? "Dark" : "Light";
				g.GetComponent<MagicSide>().Review();
			}
			// Setting localScale to one after parenting makes the effect take on the parent's
			// scale.
			g.transform.parent = Monster.transform;
			g.transform.localScale = Vector3.one;
			positionLook = Target.position + Deviation;
			g.transform.forward = (positionLook - this.transform.position).normalized;
		}
	}
	
	/// <summary>
	/// Same flow as CreateBadCast, using the GoodCast prefabs and the friend chosen by health.
	/// </summary>
	public void CreateGoodCast(int Num, Transform Target){
		if (Target) {
			GameObject g = ((GameObject)Instantiate(AllMagicClass.instance.GoodCast[Num], this.transform.position, AllMagicClass.instance.GoodCast[Num].transform.rotation));
			if(g.GetComponent<MagicSide>()!=null){
				g.GetComponent<MagicSide>().Side = GameStats.GetSide() == "Light" ? "Dark" : "Light";
				g.GetComponent<MagicSide>().Review();
			}
			g.transform.parent = Monster.transform;
			g.transform.localScale = Vector3.one;
			positionLook = Target.position + Deviation;
			g.transform.forward = (positionLook - this.transform.position).normalized;
		}
	}
	
	/// <summary>
	/// Spawns only if a ray from the bot toward Target hits a collider on localayer within 100
	/// units; the effect appears at Target's position, not at the ray hit.
	/// </summary>
	public void CreateBadArea(int Num, Transform Target){
		if (Target && Physics.Raycast(this.transform.position, Target.position - this.transform.position , 100 , localayer)) {
			GameObject g = ((GameObject)Instantiate(AllMagicClass.instance.BadMagicOnEarth[Num], Target.position , AllMagicClass.instance.BadMagicOnEarth[Num].transform.rotation));
			if(g.GetComponent<MagicSide>()!=null){
				g.GetComponent<MagicSide>().Side = GameStats.GetSide() == "Light" ? "Dark" : "Light";
				g.GetComponent<MagicSide>().Review();
			}
			g.transform.parent = Monster.transform;
			g.transform.localScale = Vector3.one;
			g.transform.forward = hit.point;
		}
	}
	
	public void CreateGoodArea(int Num, Transform Target){
		if (Target && Physics.Raycast(this.transform.position, Target.position - this.transform.position , 100 , localayer) ) {
			GameObject g = ((GameObject)Instantiate(AllMagicClass.instance.GoodMagicOnEarth[Num], Target.position , AllMagicClass.instance.GoodMagicOnEarth[Num].transform.rotation));
			if(g.GetComponent<MagicSide>()!=null){
				g.GetComponent<MagicSide>().Side = GameStats.GetSide() == "Light" ? "Dark" : "Light";
				g.GetComponent<MagicSide>().Review();
			}
			g.transform.parent =Monster.transform;
			g.transform.localScale = Vector3.one;
			g.transform.forward = hit.point;
		}
	}
	
	
	/// <summary>
	/// Places a rune 2 units from the target, using prefab 1 shifted forward for a Light player and
	/// prefab 0 shifted back otherwise. The rune's local rotation is reset and it gets no
	/// MagicSide; the units come later through Delay.
	/// </summary>
	public void CreateCharacterOnEarth(int Num, Transform Target , int Count){
		if (Target && Physics.Raycast(this.transform.position, Target.position - this.transform.position , 100 , localayer) ) {
			GameObject g = null;
			if(GameStats.GetSide() == "Light"){
				g = ((GameObject)Instantiate(AllMagicClass.instance.RunaCharacterOnEarth[1], Target.position + Vector3.forward * 2 , AllMagicClass.instance.RunaCharacterOnEarth[1].transform.rotation));
			} else {
				g = ((GameObject)Instantiate(AllMagicClass.instance.RunaCharacterOnEarth[0], Target.position + Vector3.back * 2 , AllMagicClass.instance.RunaCharacterOnEarth[0].transform.rotation));
			}
			g.transform.parent =Monster.transform;
			g.transform.localScale = Vector3.one;
			g.transform.localRotation = Quaternion.Euler(Vector3.zero);
			StartCoroutine(Delay (Num , g.transform ,Count));
		}
	}
	
	/// <summary>
	/// Waits for the rune before summoning. If the rune is destroyed meanwhile, CreateCharacter
	/// sees a null target and spawns nothing; if the battle ends meanwhile, nothing is summoned.
	/// </summary>
	IEnumerator Delay(int Num, Transform target , int Count){
		yield return new WaitForSeconds(2.5f);
		if (!WinClass.end) this.CreateCharacter(Num, target , Count);
	}
	
	/// <summary>
	/// Spawns Count units all at the rune's position; a Count of zero or less spawns none. Bars are
	/// red when the player is Light and green otherwise.
	/// </summary>
	private void CreateCharacter(int Num, Transform target , int Count){
		if (target) {
			for (int i=0; i<Count; i++) {
				GameObject g = ((GameObject)Instantiate(AllMagicClass.instance.CharacterOnEarth[Num], target.position , AllMagicClass.instance.CharacterOnEarth[Num].transform.rotation));
				if(g.GetComponent<MagicSide>()!=null){
					g.GetComponent<MagicSide>().Side = GameStats.GetSide() == "Light" ? "Dark" : "Light";
					g.GetComponent<MagicSide>().Review();
				}
				g.transform.parent =Monster.transform;
				g.transform.localScale = Vector3.one;
				g.transform.localRotation = Quaternion.Euler(Vector3.zero);
				if(GameStats.GetSide() == "Light"){
					BarPool.instance.CreateBar(g,"red");
				} else {
					BarPool.instance.CreateBar(g,"green");
				}
			}
		}
	}
	
	
	/// <summary>
	/// Scores each friend in range by current HP / Health clamped to 0..1 and returns the lowest;
	/// ties go to the last collider. E.g. scores 0.8, 0.3, 0.3 pick the third. No friends in range
	/// gives null, and each collider needs a CharacterStats.
	/// </summary>
	private Transform NumberOfTargetForFriends(){		
		Transform Target = null;
		CollForFriends = Physics.OverlapSphere(this.transform.position,Radius*1.1f,friendlayer);
		if(CollForFriends.Length>0){
			DangerousForHeal = new float[CollForFriends.Length];
			for(int i = 0; i <CollForFriends.Length; i++){
				DangerousForHeal[i] =  Mathf.Clamp01( CollForFriends[i].gameObject.GetComponent<CharacterStats>().GetCurrentHP()/CollForFriends[i].gameObject.GetComponent<CharacterStats>().Health) ;
			}
			MaxDangerousForHeal = Mathf.Min(DangerousForHeal);
			for(int i = 0; i < CollForFriends.Length; i++){
				if(MaxDangerousForHeal == DangerousForHeal[i] ){
					Target = CollForFriends[i].gameObject.transform;
				}
			}
		}
		return Target;
	}
	
	/// <summary>
	/// Same search on enemylayer, but picks the highest DegreeOfDanger; ties go to the last
	/// collider and an empty sphere returns null.
	/// </summary>
	private Transform NumberOfTargetForEnemy(){
		Transform Target = null;
		CollForEnemy = Physics.OverlapSphere (this.transform.position, Radius * 1.1f, enemylayer);
		if (CollForEnemy.Length > 0) {
			DangerousForDamage = new float[CollForEnemy.Length];
			for (int i = 0; i < CollForEnemy.Length; i++) {
				DangerousForDamage [i] = CollForEnemy [i].gameObject.GetComponent<CharacterStats> ().DegreeOfDanger;
			}
			MaxDangerousForDamage = Mathf.Max (DangerousForDamage); 
			for (int i=0; i<CollForEnemy.Length; i++) {
				if (MaxDangerousForDamage == DangerousForDamage [i]) {
					Target = CollForEnemy [i].gameObject.transform;
				}
			}
		}
		return Target;
	}
}
