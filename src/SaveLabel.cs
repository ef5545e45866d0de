/*
 * Picks one of two phrase and answer pairs at random, at start and on each PhrasesEvent, and keeps
 * the button name in a static.
 */
using UnityEngine;

public class SaveLabel : MonoBehaviour {

	public UILabel Text;
	public UILabel Answer;

	public static string phrase;

	void Start () {
		Phrase ();

		MenuAgregator.PhrasesEvent += Phrase;
	}

	void OnDestroy()
	{
		MenuAgregator.PhrasesEvent -= Phrase;
	}

	void Phrase()
	{
		int rand = Random.Range (0, 2);
		Text.text = rand == 0 ? Words.GetWords ("NoAdsPhrases") : Words.GetWords("NoAdsPhrases2");
		Answer.text = rand == 0 ? Words.GetWords ("ApplyNoAds") : Words.GetWords("ApplyNoAds2");

		// SelectPhrase sends this name to Analytics when the OK button is clicked.
		phrase = rand == 0 ? "Help Button" : "Save Button";
	}
}
