/*
 * Shows Sprit[0] for the Dark side and Sprit[1] for any other side.
 */
using UnityEngine;

public class CharacterBackground : MonoBehaviour {
	public Sprite[] Sprit;
	void Start(){
		gameObject.GetComponent<UI2DSprite>().sprite2D = (GameStats.GetSide() == "Dark") ? Sprit[0] : Sprit[1];
	}
}
