/*
 * Tracks the player's mana on a 0 to 10 scale and shows it in two fill sprites as mana divided by
 * 10. Start launches one coroutine that adds ManaReg every Per seconds, clamped to 10, and another
 * that doubles ManaReg once after a wait set by the fight count.
 */
using UnityEngine;
using System.Collections;
public class ManaCost : MonoBehaviour {
	private float mana;
	public static ManaCost instance;
	
	public UI2DSprite UIS;
	public UI2DSprite UISLow;
	public float ManaReg=1.5f;
	public float Per=2f;
	public float GetMana(){
		return mana;
	}
	public void SetMana(float Mana){
		mana=Mana;
		UIS.fillAmount=Mathf.Clamp01(mana/10);
		// Rounds the lower bar down to tenths, so mana 7.6 gives a fill of 0.7.
		UISLow.fillAmount=(int)(Mathf.Clamp01(mana/10)*10)/10f;
	}
	void Awake()
	{
		instance=this;
		UIS=gameObject.GetComponent<UI2DSprite>();
	}

	void Start () {
		mana=10;
		StartCoroutine(ManaRegen());
		StartCoroutine(NewRegen());
	}
	public void RemoveMana(float number){
		mana-=number;
		UIS.fillAmount=Mathf.Clamp01(mana/10);
		UISLow.fillAmount=Mathf.Clamp01((mana+0.2f)/10);
		}
	IEnumerator ManaRegen(){
		mana+=ManaReg;
		mana=Mathf.Clamp(mana,0,10);
		UIS.fillAmount=Mathf.Clamp01(mana/10);
		UISLow.fillAmount=Mathf.Clamp01((mana+0.2f)/10);
		yield return new WaitForSeconds(Per);
		StartCoroutine(ManaRegen());
	}
	IEnumerator NewRegen(){
		// A fight count of 3 waits 60 seconds, above 4 waits 90, and 1 or less waits 30.
		if(GameStats.GetFight()>4f){
			yield return new WaitForSeconds(90f);
		}
		else if(GameStats.GetFight()>1f){
			yield return new WaitForSeconds(60f);
		}
		else{
			yield return new WaitForSeconds(30f);
		}
		ManaReg*=2;
        MenuAgregator.Mana();
	}
}
