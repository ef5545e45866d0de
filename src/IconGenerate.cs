/*
 * At start, sets the sprite to the PossibleMagic.Icon entry keyed by SL.GetName().
 */
using UnityEngine;

public class IconGenerate : MonoBehaviour {

    public SpellLevel SL;
	// Use this for initialization
	void Start ()
	{


       GetComponent<UISprite>().spriteName = PossibleMagic.Icon[SL.GetName()];
		

	}

}
