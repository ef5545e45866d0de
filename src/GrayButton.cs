/*
 * Each frame, shows Button[0] while the input holds any text and Button[1] while it is empty.
 */
using UnityEngine;

public class GrayButton : MonoBehaviour {
	
	public Sprite[] Button = new Sprite[2];

    public UIInput UII;

	void Update () {

        if (UII.value.Length > 0) {
           GetComponent<UI2DSprite> ().sprite2D = Button [0];

        } 
        else
        {
           GetComponent<UI2DSprite> ().sprite2D = Button [1];
        }
	}
}
