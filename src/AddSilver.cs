/*
 * On each OnChangeButton event, hides this widget and adds silver to both the spendable and
 * achievement totals in GameStats. It shows the amount in silverlabel, then reveals the widget
 * after delay seconds.
 */
using System.Collections;
using UnityEngine;

public class AddSilver : MonoBehaviour 
{
	
	public UILabel silverlabel;
	public float delay = 0.5f;
	
	public AddSilver()
	{
	}

	private void Start()
	{
		EventAgregator.OnChangeButton += ChangeLabel;
	}
	
	private void OnDestroy()
	{
		EventAgregator.OnChangeButton -= ChangeLabel;
	}
	
	private void ChangeLabel(int star1, int star2)
	{
		// Only a strictly higher star1 earns the larger award, so a tie gets the smaller one.
		StartCoroutine(Delay(star1 > star2));
	}
	
	private IEnumerator Delay(bool apply)
	{
		gameObject.GetComponent<UIWidget>().alpha=0f;
		if (apply)
		{
			// The current rating is added on top of the base, so a rating of 40 adds 290 here and
			// 190 in the else branch.
			GameStats.SetSilver(GameStats.GetSilver() + 250f + GameStats.GetRating());
			GameStats.SetAchieveSilver(GameStats.GetAchieveSilver() + 250f + GameStats.GetRating());
			silverlabel.text="+ " + Mathf.Ceil(250f + GameStats.GetRating());
		}
		else
		{
			GameStats.SetSilver(GameStats.GetSilver() + 150f + GameStats.GetRating());
			GameStats.SetAchieveSilver(GameStats.GetAchieveSilver() + 150f + GameStats.GetRating());
			silverlabel.text="+ " + Mathf.Ceil(150f + GameStats.GetRating());
		}
		yield return new WaitForSeconds(delay);
		gameObject.GetComponent<UIWidget>().alpha=1f;
	}
}
