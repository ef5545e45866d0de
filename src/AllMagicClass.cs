/*
 * Holds GameObject arrays filled in the inspector and publishes the last component to run Awake
 * through the static instance field.
 */
using UnityEngine;

public class AllMagicClass : MonoBehaviour {
	public	GameObject[] GoodCast;
	public  GameObject[] GoodMagicOnEarth;
	public GameObject[] BadCast;
	public  GameObject[] BadMagicOnEarth;
	public GameObject[] CharacterOnEarth;
	public GameObject[] RunaCharacterOnEarth;
	public static AllMagicClass instance;

	// Use this for initialization
	void Awake () 
    {
		instance = this;
	}
}
