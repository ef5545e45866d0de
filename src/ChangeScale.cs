/*
 * Pulses the scale forever. Each tween lasts 1 s and is matched by a 1 s wait, so one tween
 * finishes before the next begins.
 */
using UnityEngine;
using System.Collections;

public class ChangeScale : MonoBehaviour
{
    public Vector3 Scalex = new Vector3(1.1f, 1.1f, 1.1f);
    void Start()
    {
        StartCoroutine(Scale());

    }

    IEnumerator Scale()
    {
        while (true)
        {

            LeanTween.scale(gameObject, Scalex, 1);
            yield return new WaitForSeconds(1);
            LeanTween.scale(gameObject, Vector3.one, 1);
                yield return new WaitForSeconds(1);

        }

    }
}
