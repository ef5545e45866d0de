/*
 * On each OnChangeButton event, hides this widget and adds ten rating points per star of
 * difference to GameStats. It writes that change to raitinglabel, then reveals the widget after
 * delay seconds.
 */
using System.Collections;
using UnityEngine;

public class AddRating : MonoBehaviour 
{

	public UILabel raitinglabel;
	public float delay = 0.5f;

	public AddRating()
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
		StartCoroutine(Delay(star1, star2));
	}

	private IEnumerator Delay(int star1, int star2)
	{
		gameObject.GetComponent<UIWidget>().alpha=0f;
		GameStats.SetRating(GameStats.GetRating() + (star1 - star2) * 10);
		// For example, star1 of 3 and star2 of 1 shows "+20", the reverse shows "-20", and a tie
		// shows "0".
		raitinglabel.text=(star1 - star2) > 0?"+" + ((star1 - star2) * 10):(string.Empty + ((star1 - star2) * 10));
		yield return new WaitForSeconds(delay);
		gameObject.GetComponent<UIWidget>().alpha=1f;
	}
}
