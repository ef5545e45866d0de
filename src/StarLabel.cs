/*
 * Shows the star count for the player or the opponent, and animates it when
 * MenuAgregator.CallStarEvent names this side. The pop grows the label, swaps in the new count,
 * plays particles and a win sound, then shrinks it back.
 */
using UnityEngine;
using System.Collections;

public class StarLabel : MonoBehaviour {

	public bool You = false;
	public ParticleSystem PS = null;
	
	// Use this for initialization
	void Start () {
		if (You){
			gameObject.GetComponent<UILabel>().text = WinClass.Star.ToString();
		} else {
			gameObject.GetComponent<UILabel>().text = WinClass.Star2.ToString();
		}
		MenuAgregator.CallStarEvent += CallStar;
	}
	
	void OnDestroy () {
		MenuAgregator.CallStarEvent -= CallStar;
	}
	
	void CallStar (bool value) {
		// A label with You true reacts only to true events, and one with You false only to false
		// events.
		if (value == You){
			StartCoroutine(   Scale());
		}
	}
	
	/// <summary>
	/// Grows to 1.1 over 0.5 s and refreshes the text at the peak. It then shrinks back to 1 over
	/// another 0.5 s, so one pop takes about a second.
	/// </summary>
	IEnumerator Scale () {
		
		LeanTween.scale( gameObject, Vector3.one*1.1f, 0.5f );
		yield return new WaitForSeconds(0.5f);
		if (You){
			gameObject.GetComponent<UILabel>().text = WinClass.Star.ToString();
		} else {
			gameObject.GetComponent<UILabel>().text = WinClass.Star2.ToString();
		}
		PS.Play();
		WinMusic.instance.Play(1);
		LeanTween.scale( gameObject, Vector3.one, 0.5f );
		yield return new WaitForSeconds(0.5f);
	}
}
