using UnityEngine;

/// <summary>
/// One of the eight rows of the top players screen. TableRatingInformation fills it and sets
/// number, the player's TopPlayersStats slot; a click shows that player's spell levels.
/// </summary>
public class RatingInform : MonoBehaviour {
	public UILabel NameLabel;
	public UILabel RatingLabel;
	public UILabel PlaceLabel;
	/// <summary>
	/// Sprites named after side and sex ("DarkFemale") and after the country.
	/// </summary>
	public UISprite Icon;
	public UISprite Flag;
	/// <summary>
	/// Shown on the player's own row only.
	/// </summary>
	public GameObject You;
	public int number;

	public void Review (string name, float rating, string sex, string side, string place, string uid, string flag) {
		NameLabel.text = name;
		RatingLabel.text = rating.ToString ();
		PlaceLabel.text = place;
		Icon.spriteName = side + sex;
		Flag.spriteName = flag;
		You.SetActive (uid == GameStats.GetUID ());
	}

	void OnClick () {
		MenuAgregator.StatsTopVoid (number);
	}
}
