using UnityEngine;
using System.Collections;

/// <summary>
/// Drives a town unit each physics step. It checks the target's range, turns toward it, attacks on
/// a timer and removes the unit at zero HP.
/// </summary>
public class TownCharacterClass : MonoBehaviour {
	
	public CharacterStats CS;//Содержит в себе данные о персонаже
	public TownTargetSystem TS;//Обеспечивает направлением на игрового персонажа
	public MagicalFX.Wizard wizard;
	private bool IdleBool = true;//Флаг н/а
	private bool DeathBool = false;//Флаг анимации смерти
	private float ReloadAttackTime = 0;//Время до перезарядки атаки
	public bool ReloadAttackAfterDeath = false;
	
	public bool AnimationFlag = true;//Состояние, есть ли анимация, или мы ходим в режиме стрельбы
	
	public int Povorot = 1;//-1 и 1
	
	void Start () {

		InitStats();
		Init();
	}
	
	void InitStats(){
		// The timer starts at ReloadAttack. A unit whose ReloadAttack is 1 or more therefore
		// attacks on its first in-range step.
		ReloadAttackTime = CS.ReloadAttack;
	}
	
	void Init () {
		CheckTarget(CS.StateOfCharacter);//Проверка таргета для анимации марширования
	}
	
	void CheckTarget(StateOfCharacter state){
		if (state==StateOfCharacter.Live){//если живой
			if (wizard && TS){
				wizard.SetRemoveLife(  CS.gameObject, TS.GetTarget() );
			}
		}
	}
	
	void CheckDestination(StateOfCharacter state){
		if (!WinClass.end){
			if (state==StateOfCharacter.Live){//если живой
				SetSpeed(CS.GetCoefSpeed());//Ставим коэффициент ускорения в скорость анимации
				//Проверяем расстояние до цели, если она есть
				if (TS && TS.GetTarget() && TS.GetTarget().gameObject.GetComponent<CharacterStats>()){//если таргет есть и у него есть компонент
					if (TS.GetTarget() != null && TS.GetTarget().gameObject.GetComponent<CharacterStats>().GetCurrentHP() > 0){//если закреплена цель и она жива
						// Attack range is RadiusAttack scaled by TS.coef. For example, radius 3
						// with coef 1.5 gives 4.5.
						if (Vector3.Distance(TS.GetTarget().position,transform.position) < TS.coef * CS.RadiusAttack){//Если растояние до цели меньше дистанции атаки,то
							// A Povorot of -1 makes the unit turn to face away from the target.
							transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation( Povorot * (TS.GetTarget().position - transform.position) ), CS.GetCoefSpeed()*CS.Speed*Time.deltaTime); //Поворачиваемся
							Attack();
						} else {
							// An out-of-range or dead target is replaced, and the unit idles this
							// step.
							TS.NewTarget();
							Idle();
						}
					} else {
						TS.NewTarget();
						Idle();
					} 
				}
			} else {
				Death();//Смерть
			}
		} else {
			Idle();
		}
		// Runs even after WinClass.end, so units at zero HP are still removed once the round is
		// over.
		if (CS.GetCurrentHP() <= 0){
			Destroy(this.gameObject);	
		}
	}
	
	//Для анимации на FixedUpdate
	void FixedUpdate(){
		CheckDestination(CS.StateOfCharacter);//Проверка дистанции для атаки
		CheckTarget(CS.StateOfCharacter);//Проверка таргета для анимации марширования
		TestTargetHP();
		// Turning off the collider at zero HP stops the dying unit from taking part in collisions
		// and triggers.
		if (CS.GetCurrentHP() <= 0 && CS.gameObject.GetComponent<Collider>()){
			CS.gameObject.GetComponent<Collider>().enabled = false;
		}
		
	}
	
	void Attack() {//Атака
		if (TS.GetTarget()){
			// Time is scaled by the speed coefficient. At coefficient 2, an attack fires every 0.5
			// s.
			ReloadAttackTime += Time.deltaTime*CS.GetCoefSpeed();//Отсчет времени до перезарядки
			// The threshold is always one scaled second. ReloadAttack only sets where the timer
			// starts.
			if (ReloadAttackTime>= 1){//Если отсчет достиг секунды, то
				ReloadAttackTime = 0;//Сброс таймера
				// Animated units attack through the Attack trigger, and the others shoot directly.
				if (AnimationFlag){
					gameObject.GetComponent<Animator>().SetTrigger("Attack");//Запуск анимации
				} else {
					RangeAttack();
				}
			}
		}
	}
	
	void Idle() {
		if (!IdleBool){
			IdleBool = true;
		}
	}
	
	void Death() {//Смерть
		if (!DeathBool){
			DeathBool = true;
			if (CS.gameObject.GetComponent<Collider>()){
				CS.gameObject.GetComponent<Collider>().enabled = false;
			}
		}
	}
	
	IEnumerator TestDeath(){
		yield return new WaitForSeconds(3);
	}
	
	void SetSpeed(float NewSpeed){//Изменение скорости в анимации
		if (gameObject.GetComponent<Animator>()!=null){
			gameObject.GetComponent<Animator>().speed = NewSpeed;
		}
	}
	
	void TestTargetHP () {
		// With ReloadAttackAfterDeath set, killing the target refills the timer to ReloadAttack
		// and picks a new target.
		if (TS && TS.GetTarget()!=null && TS.GetTarget().gameObject.GetComponent<CharacterStats>() && TS.GetTarget().gameObject.GetComponent<CharacterStats>().GetCurrentHP()<=0 && ReloadAttackAfterDeath){
			ReloadAttackTime = CS.ReloadAttack;
			CheckTarget(CS.StateOfCharacter);//Проверка таргета для анимации марширования
			TS.NewTarget();	
		}
	}
	
	/// <summary>
	/// Side comes from MagicSide, or is empty without one, before setup and firing. This needs
	/// wizard assigned and at least one skill.
	/// </summary>
	public void RangeAttack(){
		if (TS){
			wizard.SetRemoveLife(CS.gameObject,TS.GetTarget());
			if (gameObject.GetComponent<MagicSide>()){
				wizard.Side = gameObject.GetComponent<MagicSide>().Side;
			} else {
				wizard.Side = string.Empty;
			}
			wizard.SetUP(true);
			wizard.Shoot( wizard.Skills[0] );
		}
	}
}
