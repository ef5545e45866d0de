/*
 * On start, marks a SearchObject on the same GameObject as the player's when Side equals the
 * player's side in GameStats.
 */
using UnityEngine;

public class SearchObjectRedactor : MonoBehaviour {

	public string Side = null;
	public SearchObject SO = null;
	
	void Start() {
		if (gameObject.GetComponent<SearchObject>()){
			SO = gameObject.GetComponent<SearchObject>();
		}
		if (SO){
			if (GameStats.GetSide() == Side){
				SO.Player = true;
			} else {
				SO.Player = false;
			}
		}
	}
}
