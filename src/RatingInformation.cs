using UnityEngine;

/// <summary>
/// One row of a rating table, with the values the scene gives it; TableRating sorts the rows.
/// </summary>
public class RatingInformation : MonoBehaviour {
	public float CharacterRating;
	public int Level;
	public string Name;
	public string Sex;
	public string Side;
	public bool Player;
}
