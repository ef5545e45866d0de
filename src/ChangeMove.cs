/*
 * Bounces the object between Move and BeforeMove on a repeating schedule. Each bounce goes out
 * over 0.5 s and springs back elastically over 1 s. DisActivate stops the loop and tweens, then
 * eases the object back to BeforeMove so it does not freeze partway.
 */
using UnityEngine;
using System.Collections;

public class ChangeMove : MonoBehaviour
{
    public bool OnStart = true;
    public Vector3 Move = new Vector3(1.1f, 1.1f, 1.1f);
	public Vector3 BeforeMove = new Vector3(1.1f,1.1f,1.1f);

    public float frequency = 3;

    void Start()
    {
        if(OnStart)
        {
            Activate();
        }
    }

    public void Activate()
    {
        StartCoroutine(BounceLoop());
    }

    public void DisActivate()
    {
        StopAllCoroutines();
        LeanTween.cancel(gameObject);
		LeanTween.moveLocal(gameObject,BeforeMove,0.5f);
    }

    IEnumerator BounceLoop()
    {
        while (true)
        {
            // One round does 0, then 1, then 2 bounces, each after a wait. With frequency 3, it
            // waits 3 s, waits 3 s then bounces once, waits 3 s then bounces twice, waits another
            // 3 s and repeats.
            for(int i = 0; i < 3; i++)
            {
                yield return new WaitForSeconds(frequency);

                for(int j = 0; j < i; j++)
                {
                    yield return StartCoroutine(Bounce());
                }

            }

            yield return new WaitForSeconds(frequency);
        }
    }

    IEnumerator Bounce()
    {
			LeanTween.moveLocal(gameObject, Move, 0.5f).setEase(LeanTweenType.easeInOutQuad);
            yield return new WaitForSeconds(0.5f);
			LeanTween.moveLocal(gameObject, BeforeMove, 1).setEase(LeanTweenType.easeOutElastic);
			yield return new WaitForSeconds(1);
	}

}
