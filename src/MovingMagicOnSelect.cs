/*
 * Animates a spell slot on selection. Selected lifts it to moveselected and starts a loop that
 * tilts it to rotateselected and then to its negative, every timeForRotate seconds. NotSelected
 * cancels the tweens and the loop, drops the slot to movenotselected and rotates it back.
 */
using UnityEngine;
using System.Collections;

public class MovingMagicOnSelect : SelectMagicClass {
	public Vector3 moveselected=new Vector3(0,30,0);
	public Vector3 movenotselected=new Vector3(0,0,0);
	public Vector3 rotateselected=new Vector3(0,0,3f);
	public Vector3 rotatenotselected=new Vector3(0,0,0);
	public float timeForRotate=.2f;
	protected override void Selected(){
		LeanTween.cancel(gameObject);
		gameObject.transform.localPosition=moveselected;
		StartCoroutine(Moving());


	}
	protected override void NotSelected(){
		LeanTween.cancel(gameObject);
		gameObject.transform.localPosition=movenotselected;
		LeanTween.rotateLocal(gameObject,rotatenotselected,timeForRotate);
		StopAllCoroutines();
	}

	IEnumerator Moving(){
		LeanTween.rotateLocal(gameObject,rotateselected,timeForRotate);
		yield return new WaitForSeconds(timeForRotate);
		LeanTween.rotateLocal(gameObject,-rotateselected,timeForRotate);
		yield return new WaitForSeconds(timeForRotate);
		StartCoroutine(Moving());
	}
}
