/*
 * Pulses the label each time GameStats raises RewiewEvent: it scales to 1.1 over 0.2 s, turns red
 * after 0.4 s, returns to white 0.2 s later, then scales back.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class GoldScale : MonoBehaviour {
	

	

	void Start () 
	{
		GameStats.RewiewEvent += new GameStats.RewiewDelegate (Review);
		
	}

	void OnDestroy ()
	{
		GameStats.RewiewEvent -= new GameStats.RewiewDelegate (Review);
		
	}
	void Review()
	{
		StartCoroutine (Scale (0.2f));
	}
	
	IEnumerator Scale (float time)
	{
		LeanTween.scale (gameObject, Vector3.one * 1.1f, time);
		yield return new WaitForSeconds (2*time);
		GetComponent<UILabel> ().color = Color.red;
		yield return new WaitForSeconds (time);
		GetComponent<UILabel> ().color = Color.white;
		LeanTween.scale (gameObject, Vector3.one, time);
		yield return new WaitForSeconds (time);
	}
}
