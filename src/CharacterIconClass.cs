/*
 * Shows one of four sprites on the attached UI2DSprite, chosen from a side string and a sex
 * string, and then resizes it. Awake stores this component in the static instance and applies the
 * side and sex from GameStats.
 */
using UnityEngine;

public class CharacterIconClass : MonoBehaviour {

	public static CharacterIconClass instance; 

	public Sprite[] Icons;

	/// <summary>
	/// Multiplier for width and height after MakePixelPerfect. The int cast truncates, so a
	/// 61-pixel side becomes 103, not 103.7.
	/// </summary>
	public float coefficient = 1.7f;

	public string Sex = "Male";

	/// <summary>
	/// Awake shows the icon of the player's side and sex.
	/// </summary>
	private void Awake() {
		instance = this;
		Icon(GameStats.GetSide(), GameStats.GetSex());
	}

	/// <summary>
	/// Icons needs at least four entries: 0 and 1 are Light male and female, 2 and 3 are Dark male
	/// and female. Any other side uses the Dark pair, and any other sex uses the male sprite.
	/// </summary>
	public void Icon(string Race, string Sex) {
		switch(Race) {
		case "Light":
			switch(Sex) {
			case "Male":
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
			switch(Sex) {
			case "Male":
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
			switch(Sex) {
			case "Male":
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
		}

		// Scaling is applied right after MakePixelPerfect, so a 100x60 sprite with coefficient 1.7
		// ends at 170x102.
		gameObject.GetComponent<UI2DSprite>().MakePixelPerfect();
		gameObject.GetComponent<UI2DSprite>().width = (int)(gameObject.GetComponent<UI2DSprite>().width*coefficient);
		gameObject.GetComponent<UI2DSprite>().height = (int)(gameObject.GetComponent<UI2DSprite>().height*coefficient);
	}

}
