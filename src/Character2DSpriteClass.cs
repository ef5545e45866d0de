/*
 * Picks the player portrait at Awake from side and sex. Icons 0 and 1 are Light male and female, 2
 * and 3 Dark male and female; any side other than Dark uses the Light pair and any sex other than
 * Female uses the male icon. The sprite is then sized pixel-perfect and scaled by coefficientscale
 * with truncation, e.g. 100x60 becomes 170x102 at 1.7.
 */
using UnityEngine;


public class Character2DSpriteClass : MonoBehaviour
{
    public Sprite[] Icons;
	public float coefficientscale = 1.7f;
    /// <summary>
    /// Runs in Awake so the icon is ready before other scripts read its size.
    /// </summary>
    void Awake(){
		Icon(GameStats.GetSide(), GameStats.GetSex());
    }

    public void Icon(string Race, string Sex)
    {
        switch (Race)
        {

            case "Light":
				switch(Sex){
				case "Male" :
		                gameObject.GetComponent<UI2DSprite>().sprite2D = Icons[0];
		                break;
		            case "Female":
		                gameObject.GetComponent<UI2DSprite>().sprite2D = Icons[1];
		                break;
					default:
		                gameObject.GetComponent<UI2DSprite>().sprite2D = Icons[0];
		                break;
				}
                break;

            case "Dark":
				switch(Sex){
				case "Male" :
		                gameObject.GetComponent<UI2DSprite>().sprite2D = Icons[2];
		                break;
		            case "Female":
		                gameObject.GetComponent<UI2DSprite>().sprite2D = Icons[3];
		                break;
					default:
		                gameObject.GetComponent<UI2DSprite>().sprite2D = Icons[2];
		                break;
				}
            break;
            default:
				switch(Sex){
				case "Male" :
		                gameObject.GetComponent<UI2DSprite>().sprite2D = Icons[0];
		                break;
		            case "Female":
		                gameObject.GetComponent<UI2DSprite>().sprite2D = Icons[1];
		                break;
					default:
		                gameObject.GetComponent<UI2DSprite>().sprite2D = Icons[0];
		                break;
				}
			break;
        }
		// MakePixelPerfect must come first, since scaling multiplies the native size it sets.
		gameObject.GetComponent<UI2DSprite>().MakePixelPerfect();
		gameObject.GetComponent<UI2DSprite>().width = (int) (gameObject.GetComponent<UI2DSprite>().width * coefficientscale);
    	gameObject.GetComponent<UI2DSprite>().height = (int) (gameObject.GetComponent<UI2DSprite>().height * coefficientscale);
	}
}
