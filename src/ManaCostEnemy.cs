/*
 * Enemy mana pool with no UI. It starts at 10 and gains ManaReg every Per seconds, clamped to
 * 0..10; ManaReg is first set from the current enemy's stats in Awake and doubles once after 60
 * seconds.
 */
using UnityEngine;
using System.Collections;

public class ManaCostEnemy : MonoBehaviour {

	public static ManaCostEnemy instance;
	public float mana;
	public float ManaReg=1f;
	public float Per=1f;
	public float GetMana(){
		return mana;
	}
	void Awake()
	{
		instance=this;
		SetManaReg (TopPlayersStats.GetReloadMana(TableRatingInformation.NumberOfEnemy));
	}

	void Start () {
		mana=10f;
		StartCoroutine(ManaRegen(Per,ManaReg));
		StartCoroutine(NewRegen());
	}
	public void RemoveMana(float number){
		mana-=number;
	}
	public void SetManaReg(float manaReg){
		ManaReg = manaReg;
	}
	IEnumerator ManaRegen(float time,float add){
		mana+=add;
		mana=Mathf.Clamp(mana,0,10);
		yield return new WaitForSeconds(time);
		// Restarts with the current ManaReg, so the doubling applies from the next tick.
		StartCoroutine(ManaRegen(time,ManaReg));
	}
	IEnumerator NewRegen(){
		yield return new WaitForSeconds(60);
		ManaReg*=2;
	}
}
