/*
 * Animates the attached sprite as one lantern of a garland, looping through five coroutines, Gar
 * to Gar5, each of which shows lantern frame Num, switches to frame 7, waits, advances Num and
 * starts the next. Num cycles from 1 to 6, so starting from 1 the five steps show frames 1 to 5,
 * and the next loop starts at 6.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class GarlandClass : MonoBehaviour {

	public float delay = 5;
	public int NumberOfGarland = 1;
	public int Num = 1;
	int Remember;
	int rand;
	// Use this for initialization
	void Start () 
	{

        Remember = Num;
		StartCoroutine (Gar ());
		
	}

	IEnumerator Gar()
	{
       
		GetComponent<UISprite>().spriteName = "garland_lantern_" + Num;
		yield return new WaitForSeconds (delay);
		GetComponent<UISprite> ().spriteName = "garland_lantern_" + 7;
		yield return new WaitForSeconds (delay);
		Num++;
		if (Num >= 7)
			Num = Num- 6;
		StartCoroutine(Gar2());

	}
	IEnumerator Gar2()
	{
		// Garlands with an odd NumberOfGarland light in this step and even ones in Gar3; the waits
		// still run either way, so all garlands stay in step.
		if(NumberOfGarland%2 == 1)
			GetComponent<UISprite>().spriteName = "garland_lantern_" + Num;
		yield return new WaitForSeconds (delay/3);
		GetComponent<UISprite> ().spriteName = "garland_lantern_" + 7;
		yield return new WaitForSeconds (delay/3);
		Num++;
		if (Num >= 7)
			Num = Num- 6;
		StartCoroutine(Gar3());
        
	}
	IEnumerator Gar3()
	{
		if(NumberOfGarland%2 == 0)
			GetComponent<UISprite>().spriteName = "garland_lantern_" + Num;
		yield return new WaitForSeconds (delay/3);
		GetComponent<UISprite> ().spriteName = "garland_lantern_" + 7;
		yield return new WaitForSeconds (delay/3);
		Num++;
		if (Num >= 7)
			Num = Num- 6;
		StartCoroutine(Gar4());
		
	}
	IEnumerator Gar4()
	{
		
		// The lead and tail waits add to 14/5 = 2.8 s, so garland 1 lights after 0.2 s and garland
		// 3 after 0.6 s, giving a chase along the row; Gar5 swaps the waits to run it the other
		// way.
		yield return new WaitForSeconds (NumberOfGarland/5f);
		GetComponent<UISprite>().spriteName = "garland_lantern_" + Num;
		yield return new WaitForSeconds ((14-NumberOfGarland)/5f);
		GetComponent<UISprite> ().spriteName = "garland_lantern_" + 7;
		yield return new WaitForSeconds (delay/3);
		Num++;
		if (Num >= 7)
			Num = Num- 6;
		StartCoroutine(Gar5());
		
	}
	IEnumerator Gar5()
	{
		
		yield return new WaitForSeconds ((14-NumberOfGarland)/5f);
		GetComponent<UISprite>().spriteName = "garland_lantern_" + Num;
		yield return new WaitForSeconds (NumberOfGarland/5f);
		GetComponent<UISprite> ().spriteName = "garland_lantern_" + 7;
		yield return new WaitForSeconds (delay/3);
		Num++;
		if (Num >= 7)
			Num = Num- 6;
		StartCoroutine(Gar());
		
	}

	
}
