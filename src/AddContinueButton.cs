/*
 * Hides this object's UIWidget whenever EventAgregator raises OnChangeButton and shows it again
 * after delay seconds. It subscribes in Start and unsubscribes in OnDestroy.
 */
using System.Collections;
using UnityEngine;

public class AddContinueButton : MonoBehaviour 
{
	
	public float delay = 0.5f;

	public AddContinueButton()
	{
	}

	private void Start()
	{
		EventAgregator.OnChangeButton += ChangeLabel;
	}

	private void OnDestroy()
	{
		// Unsubscribing stops the static event from calling into this destroyed component.
		EventAgregator.OnChangeButton -= ChangeLabel;
	}

	private void ChangeLabel(int star1, int star2)
	{
		StartCoroutine(Delay(star1, star2));
	}

	private IEnumerator Delay(int star1, int star2)
	{
		gameObject.GetComponent<UIWidget>().alpha=0f;
		yield return new WaitForSeconds(delay);
		gameObject.GetComponent<UIWidget>().alpha=1f;
	}
}
