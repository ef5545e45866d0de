/*
 * Declares an empty CardKey and a Cards component that does nothing.
 */
using UnityEngine;

public class CardKey {
}

public class Cards : MonoBehaviour {
	
	void Start(){
		
	}

	void Update(){
	
	}
}
