/*
 * Shows LightTown when the player's side is "Light" and DarkTown for any other side.
 */
using UnityEngine;

public class StarTown : MonoBehaviour {

	public Sprite LightTown;
	public Sprite DarkTown;
	
	private string Side = "Light";
	
	void Start () {
		if (GameStats.GetSide() == Side){
			gameObject.GetComponent<UI2DSprite>().sprite2D = LightTown;
		} else {
			gameObject.GetComponent<UI2DSprite>().sprite2D = DarkTown;
		}
	}
}
