using UnityEngine;

/// <summary>
/// Marks an object of the field as the player's (Player) or the opponent's.
/// </summary>
public class SearchObject : MonoBehaviour {
	public bool Player;
}
