/*
 * Rocks the object forever between local z angles of -2 and 2 degrees, tweening to each over half
 * a second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ChestRotator : MonoBehaviour
{
    
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(Rotate());
    }

    IEnumerator Rotate()
    {
        LeanTween.rotateLocal(gameObject, Vector3.back * 2, .5f);
        // The wait matches the tween length so each swing finishes first.
        yield return new WaitForSeconds(.5f);
        LeanTween.rotateLocal(gameObject, Vector3.back * -2, .5f);
        yield return new WaitForSeconds(.5f);
        // Starts a fresh coroutine for the next one-second cycle.
        StartCoroutine(Rotate());
    }
    
}
