/*
 * Drives a combat unit every physics step. CheckDestination chooses attack, run or idle from the
 * target's distance and health, CheckTarget re-points the NavMeshAgent and wizard at the current
 * target, and TestTargetHP can reset the attack timer when a target dies. Attacks are gated by
 * ReloadAttackTime and played through AnimationClass; MeleeAttack, RangeAttack and FrontAOE apply
 * damage through ReductionOfLife, the wizard or a DamageObject. Static counters are shared by all
 * units.
 */
using UnityEngine;
using System.Collections;
using MagicalFX;

public class CharacterClass : MonoBehaviour {
	private const float Epsilon = 3f;
	private const float frequency = 1f; 
	
	public CharacterStats CS;
	public NavMeshAgent NMA;
	public AnimationClass AC;
	public TargetSystem TS;
	public Wizard wizard;
	public ParticleCollision PC;
	public GameObject P_C;
	public ParticleSystem[] PS;
	
	/// <summary>
	/// These flags make AC.Idle, AC.Run and AC.Death fire only on a change of state, not every
	/// step.
	/// </summary>
	private bool IdleBool = true;
	private bool IdleBool2 = true;
	private bool RunBool = false;
	private bool DeathBool = false;
	
	/// <summary>
	/// Shared by all units; OnDisable lowers the hero or enemy count for non-Magic units, never
	/// below zero.
	/// </summary>
	public static int Hero_Count = 0;
	public static int Enemy_Count = 0;
	public static int Hero_Death = 0;
	public static int Enemy_Death = 0;
	
	private float ReloadAttackTime = 0;
	
	public bool test = false;
	
	public bool ReloadAttackAfterDeath = false;
	public bool MeleeAOE;
	
	void Start () {
		InitStats();
		Init();
	}
	
	void InitStats(){
		// Starting full lets the first attack play as soon as a target is in range.
		ReloadAttackTime = CS.ReloadAttack;
	}
	
	void Init(){
		if(NMA!=null){
			NMA.speed = CS.GetCoefSpeed()*CS.Speed;
			NMA.stoppingDistance = CS.RadiusAttack;
		}
		CheckTarget(CS.StateOfCharacter); // в случае установки дефолтной позиции
	}
	
	void CheckTarget (StateOfCharacter state){
		if(state == StateOfCharacter.Live){
			if(TS!=null && TS.GetTarget()!=null && NMA!=null ){
				NMA.SetDestination(TS.GetTarget().position);
			}
			if(wizard!=null && TS !=null){
				wizard.SetRemoveLife(gameObject, TS.GetTarget());
			}
		}
	}
	
	/// <summary>
	/// After the battle ends every unit stops and idles; a non-Live unit goes to Death.
	/// </summary>
	void CheckDestination(StateOfCharacter state){
		if(!WinClass.end)
			if(state == StateOfCharacter.Live){
				if(TS != null) {
					if(test) Debug.Log(TS.GetTarget());
					if(TS.GetTarget()!=null && TS.GetTarget().GetComponent<CharacterStats>().GetCurrentHP() > 0){
						// Attack range is coef * RadiusAttack * the target's CoefOfNearest; e.g. 1
						// * 5 * 1.2 means attacking within 6 units.
						if(Vector3.Distance(TS.GetTarget().position, this.transform.position) < TS.coef*CS.RadiusAttack * TS.GetTarget().GetComponent<CharacterStats>().CoefOfNearest){
							IdleBool = false;
							RunBool = false;
							this.transform.rotation = Quaternion.Slerp(this.transform.rotation , Quaternion.LookRotation(TS.GetTarget().position - this.transform.position) , Time.deltaTime*CS.GetCoefSpeed()*CS.Speed);
							// Healers re-pick their target on each in-range step.
							if(TS.posibility == Posibility.heal){
								TS.NewTarget();
							}							
							if(NMA != null){
								// Speed zero holds the agent in place while attacking.
								NMA.speed = 0;
								AC.SetSpeed(CS.GetCoefSpeed());
							}
							Attack();
						} else {
							IdleBool = false;
							if(NMA != null){
								NMA.speed = CS.GetCoefSpeed()*CS.Speed;
								AC.SetSpeed(CS.GetCoefSpeed());
							}
							Run();
							TS.NewTarget();
						}
					} else {
						// A missing or dead target stops the unit and re-searches each step.
						TS.NewTarget();
						if(NMA != null){
								NMA.speed = 0;
								AC.SetSpeed(CS.GetCoefSpeed());
							}
						RunBool = false;
						Idle();
					}
				}				
			} else {
				Death();
			}
		else{
			if(NMA != null){
				NMA.speed = 0;
				AC.SetSpeed(CS.GetCoefSpeed());
			}
			RunBool = false;
			Idle();
		}
	}
	
	/// <summary>
	/// Movement is decided before the destination is refreshed.
	/// </summary>
	void FixedUpdate () {
		CheckDestination(CS.StateOfCharacter);
		CheckTarget(CS.StateOfCharacter);
		TestTargetHP();
		// Turns the collider off as soon as HP reaches zero, before the state changes.
		if(CS.GetCurrentHP() <= 0 && gameObject.GetComponent<Collider>() != null){
			gameObject.GetComponent<Collider>().enabled = false;
		}
	}
	
	//атака
	void Attack(){
		// In FixedUpdate Time.deltaTime is the fixed step, so ReloadAttack 2, speed coefficient 1
		// and a 0.02 step need 100 steps.
		if(TS.GetTarget()!=null){
			ReloadAttackTime += Time.deltaTime * CS.GetCoefSpeed();
			if(ReloadAttackTime >= CS.ReloadAttack){
				ReloadAttackTime = 0;
				if(AC!=null){
					AC.Attack();
				}
			}
		}
	}
	
	//стоит
	void Idle(){
		if(!IdleBool){
			IdleBool = true;
			if(AC!=null){
				AC.Idle();	
			}
		}
	}
	
	//передвигается
	void Run(){
		if(!RunBool){
			RunBool = true;
			if(AC!=null){
				AC.Run();
			}
		}
	}
	
	//смерть
	 void Death(){
		// Runs once; the agent stops with zero radius so others pass through, and the object is
		// destroyed 3 seconds later only if an AnimationClass exists.
		if(!DeathBool){
			DeathBool = true;
			if (NMA != null) {
				NMA.Stop ();
				NMA.radius = 0;
			} 
			if(gameObject.GetComponent<Collider>()!=null){
				gameObject.GetComponent<Collider>().enabled = false;
			}
			if (AC != null) {
				AC.Death ();
				StartCoroutine(TestDeath());
			}
		}
	}
	void OnDisable(){
		if(CS.TypeOfCharacter != TypeOfCharacter.Magic){
			if(CS.TypeOfHero == TypeOfHero.Enemy){
				Enemy_Count--;
				if(Enemy_Count < 0) Enemy_Count = 0;
			} else {
				Hero_Count--;
				if(Hero_Count < 0) Hero_Count = 0;
			}
		}
	}
	
	IEnumerator TestDeath(){
		yield return new WaitForSeconds(3);
		Destroy(gameObject);
	}
	
	/// <summary>
	/// With ReloadAttackAfterDeath, a dead target refills the timer so the next target is hit at
	/// once.
	/// </summary>
	void TestTargetHP(){
		if(TS!= null && TS.GetTarget()!=null && TS.GetTarget().gameObject.GetComponent<CharacterStats>().GetCurrentHP()<=0 && ReloadAttackAfterDeath){
				ReloadAttackTime = CS.ReloadAttack;
				CheckTarget(CS.StateOfCharacter);
				TS.NewTarget();
		}
	}
	
	/// <summary>
	/// Only units without a wizard deal melee damage; with MeleeAOE every collider on
	/// maskForAllEnemy within RadiusAOE is hit. Sound and particles play even when no damage is
	/// dealt.
	/// </summary>
	public void MeleeAttack(){
		if(wizard == null && TS != null){
			if(MeleeAOE){
				Collider[] ColliderObj = Physics.OverlapSphere(this.transform.position , gameObject.GetComponent<CharacterStats>().RadiusAOE , TS.maskForAllEnemy);
				for(int i=0;i<ColliderObj.Length ;i++){
					if(CS.TypeOfCharacter == TypeOfCharacter.Magic){
						ReductionOfLife.SetHP(gameObject, ColliderObj[i].gameObject.transform);
						ReductionOfLife.HPVisualRemover(gameObject, ColliderObj[i].gameObject.transform);
					} else {
						ReductionOfLife.SetHP(gameObject, ColliderObj[i].gameObject.transform);
					}
				}
			} else {
				if(CS.TypeOfCharacter == TypeOfCharacter.Magic){
					ReductionOfLife.SetHP(gameObject, TS.GetTarget());
					ReductionOfLife.HPVisualRemover(gameObject, TS.GetTarget());
				} else {
					ReductionOfLife.SetHP(gameObject, TS.GetTarget());
				}
			}
		}
		if(gameObject.GetComponent<SoundMeleeClass>()!=null){
			gameObject.GetComponent<SoundMeleeClass>().Play();
		}
		if(PS.Length>0){
			for(int i=0;i<PS.Length;i++){
				PS[i].Play();
			}
		}
	}
	
	/// <summary>
	/// The wizard takes this unit's MagicSide side, or empty without one, and fires Skills[0].
	/// </summary>
	public void RangeAttack(){
		if(TS!=null && wizard!=null){
			wizard.SetRemoveLife(gameObject, TS.GetTarget());
			if(gameObject.GetComponent<MagicSide>()!=null){
				wizard.Side = gameObject.GetComponent<MagicSide>().Side;
			} else {
				wizard.Side = string.Empty;
			}
			wizard.Shoot(wizard.Skills[0]);
		}
	}
	
	/// <summary>
	/// Puts P_C on the layer named by MagicSide.GetLayer and hands the target to its DamageObject.
	/// </summary>
	public void FrontAOE(){
		if(TS!=null && gameObject.GetComponent<MagicSide>() !=null && P_C!=null){
			P_C.gameObject.layer = LayerMask.NameToLayer(gameObject.GetComponent<MagicSide>().GetLayer());
			if(P_C.GetComponent<DamageObject>()!=null){
				P_C.GetComponent<DamageObject>().SetRemoveLife(gameObject,TS.GetTarget());
			}
		}
		if(gameObject.GetComponent<SoundMeleeClass>()!=null){
			gameObject.GetComponent<SoundMeleeClass>().Play();
		}
	}
	
	public void CreateObject(){
	}
}
