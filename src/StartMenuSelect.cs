/*
 * Places this marker beside the emblem of the menu section held in the static sel and enlarges
 * that emblem. Because sel is static it survives scene loads, so MenuSelect and SaveName set it
 * before the menu scene starts. Emblems needs five entries, and their order differs from the
 * enum's order: 0 Spells, 1 Shop, 2 Menu, 3 TopPlayers, 4 Bank.
 */
using UnityEngine;

public enum MenuSelector{
	Menu=0,
	Spells,
	Shop,
	TopPlayers,
	Bank
}

public class StartMenuSelect : MonoBehaviour {

	public static MenuSelector sel = MenuSelector.Menu;
	
	
	public Transform[] Emblems = new Transform[5];
	public float scaler = 1.1f;
	// Use this for initialization
	void Start () {
		switch(sel){
		case MenuSelector.Menu:
			// Only y is taken from the emblem, so the marker keeps its x and z and just moves
			// vertically.
			transform.position = new Vector3(
				transform.position.x,
				Emblems[2].position.y,
				transform.position.z
				);
			// With scaler 1.1 the chosen emblem is drawn 10% larger than unit scale.
			Emblems[2].localScale = Vector3.one * scaler;
			break;
		case MenuSelector.Spells:
			transform.position = new Vector3(
				transform.position.x,
				Emblems[0].position.y,
				transform.position.z
				);
			Emblems[0].localScale = Vector3.one * scaler;
			break;
		case MenuSelector.Shop:
			transform.position = new Vector3(
				transform.position.x,
				Emblems[1].position.y,
				transform.position.z
				);
			Emblems[1].localScale = Vector3.one * scaler;
			break;
		case MenuSelector.TopPlayers:
			transform.position = new Vector3(
				transform.position.x,
				Emblems[3].position.y,
				transform.position.z
				);
			Emblems[3].localScale = Vector3.one * scaler;
			break;
		case MenuSelector.Bank:
			transform.position = new Vector3(
				transform.position.x,
				Emblems[4].position.y,
				transform.position.z
				);
			Emblems[4].localScale = Vector3.one * scaler;
			break;
		}
	}
}
