/*
 * Collects child objects whose DragMagic spell level is above zero and shuffles them. It then
 * presents one at a time at the Aim object while the rest wait two units below it. Callers drive
 * the rotation through moving: a success advances with a bouncy tween, and a failure re-tweens the
 * current object linearly.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AvailableMagicModification : MonoBehaviour {
	public Transform Aim;
	public string AimName;
	public int Target;
	public Dictionary <string , GameObject> Available_Magic = new Dictionary<string, GameObject>();
	private List <string> Available_Name = new List<string>();
	public int RandomQuality =50;
	// Use this for initialization
	void Start () 
	{
		for (int i = 0; i < gameObject.transform.childCount; i ++)
		{
			// Every child needs a DragMagic component, and a Key repeated among qualifying
			// children makes Dictionary.Add throw.
			if (GameStats.GetSpell_Level (gameObject.transform.GetChild (i).gameObject.GetComponent<DragMagic> ().Key) > 0)
			{
				Available_Magic.Add (gameObject.transform.GetChild (i).gameObject.GetComponent<DragMagic>().Key , gameObject.transform.GetChild (i).gameObject);
				Available_Name.Add (gameObject.transform.GetChild (i).gameObject.GetComponent<DragMagic>().Key);
			}
		}
		RandomiseDictinary (RandomQuality);
		Target = 0;
		Aim = GameObject.Find (AimName).transform;
		for (int i = 0; i < Available_Magic.Count; i ++)
		{
			Available_Magic [Available_Name [i]].transform.position = Aim.position + Vector3.down * 2;
		}
		StartCoroutine (Move(true));
	}

	private void RandomiseDictinary(int randomQuality)
	{
		GameObject temp = null;
		if (Available_Magic.Count > 0) {
			for (int i = 0; i < randomQuality; i++) {
				// Unity's integer Random.Range excludes the upper bound, so both slots fall in
				// 0..Count-1. Swapping values between keys leaves each name pointing at a possibly
				// different object.
				int slot1 = Random.Range(0 , Available_Name.Count);
				int slot2 = Random.Range(0 , Available_Name.Count);
				temp = Available_Magic [Available_Name [slot1]];
				Available_Magic [Available_Name [slot1]] = Available_Magic [Available_Name [slot2]];
				Available_Magic [Available_Name [slot2]] = temp;
			}
		}
	}

	public void moving (bool Success)
	{
		StartCoroutine (Move (Success));
	}

	IEnumerator Move (bool Success)
	{
		if (Available_Magic.Count > 0){
			if (Success)
			{
				for (int i = 0; i < Available_Magic.Count; i++)
				{
					Available_Magic [Available_Name [i]].transform.position = Aim.position + Vector3.down * 2;					
				}

				// Target wraps around: with three objects, Target 2 becomes 0. Start sets Target
				// to 0 and then calls Move(true), so with two or more objects the first one shown
				// is index 1.
				if (Target < Available_Magic.Count - 1)
				{
					Target ++;
				} 
				else 
				{
					Target = 0;
				}
			
				LeanTween.move (Available_Magic [Available_Name [Target]] , Aim.position , 0.33f).setEase (LeanTweenType.easeOutBack);
			}
			else {
				LeanTween.move (Available_Magic [Available_Name [Target]] , Aim.position , 0.33f).setEase (LeanTweenType.linear);
			}
		}
		yield return new WaitForSeconds (1);
	}
}
