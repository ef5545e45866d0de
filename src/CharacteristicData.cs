/*
 * Empty component whose Start and Update do nothing.
 */
using UnityEngine;

public class CharacteristicData : MonoBehaviour {

	
	void Start () {
	
	}
	
	void Update () {
	
	}
}
