/*
 * Shows the current enemy's name from TopPlayersStats in this object's label.
 */
using UnityEngine;

public class NameEnemy : MonoBehaviour {
	void Start () {
		gameObject.GetComponent<UILabel>().text=TopPlayersStats.GetName(TableRatingInformation.NumberOfEnemy);	
	}
}
