/*
 * Sets the label to Number followed by the localized gold-coins phrase in upper case.
 */
using UnityEngine;
using System;

public class GoldLocalization : MonoBehaviour {

    public int Number;
	// Use this for initialization
	void Start () {

        GetComponent<UILabel>().text = Number + " " + Words.GetWords ("Gold Coins").ToUpper();
		
	}
	
}
