/*
 * Slides a notification banner down to local y 445 with the text sent through
 * MenuAgregator.CallAchievementEvent and plays a sound. It holds the banner for 5 s, then slides
 * it back to 635, and a click sends it up at once.
 */
using UnityEngine;
using System.Collections;

public class NewAchieve : MonoBehaviour {
	public UILabel Text;
	
	void Start () {
		MenuAgregator.CallAchievementEvent += NewAchievement;
	}
	
	void OnDestroy () 
	{
		MenuAgregator.CallAchievementEvent -= NewAchievement;
	}
	
	void NewAchievement (string value)
	{
		// Cancelling tweens and the running coroutine lets a new message restart the 5 s hold
		// instead of overlapping an earlier one.
		LeanTween.cancel (gameObject);
		StopAllCoroutines ();
		StartCoroutine (Call(value));
	}
	
	void OnClick ()
	{
		LeanTween.cancel (gameObject);
		StopAllCoroutines ();
		LeanTween.moveLocalY (gameObject , 635 , 0.5f);
	}
	
	IEnumerator Call (string value)
	{
		Text.text = value;
		if (Mathf.Sqrt (gameObject.transform.localPosition.y - 635) < 0.1f)
		{
			LeanTween.moveLocalY (gameObject , 445 , 0.5f);
			SoundManager.instance.PlaySingleSound (SoundManager.instance.sounds [3]);
		}else{
			LeanTween.moveLocalY (gameObject , 635 , 0.5f);
			yield return new WaitForSeconds (0.5f);
			SoundManager.instance.PlaySingleSound (SoundManager.instance.sounds [3]);
			LeanTween.moveLocalY (gameObject , 445 , 0.5f);
		}
		yield return new WaitForSeconds (5);
		LeanTween.moveLocalY (gameObject , 635 , 1f);
	}
}
