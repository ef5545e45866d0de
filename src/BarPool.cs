/*
 * Keeps a pool of bar objects under this GameObject, using the Free flag on each child's BarClass
 * as the shared state. Awake gathers the existing children and hides the free ones. CreateBar
 * hands out a free bar, or adds a new child from Prefab when none is free, then sets its color and
 * Parent. DisableObject returns a bar to the pool after a delay.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class BarPool : MonoBehaviour {
    public List<GameObject> BarObject = new List<GameObject>();
    public static BarPool instance;

    public GameObject Prefab;

    public float Speed = 0.5f;
    private GameObject Bar;
    void Awake()
    {
        instance = this;

        for (int i = 0; i < gameObject.transform.childCount; i++)
        {
            BarObject.Add(gameObject.transform.GetChild(i).gameObject);

        }


        for (int i = 0; i < BarObject.Count; i++)
        {
            // Children without a BarClass stay in the list but are never hidden or handed out.
            if (BarObject[i].GetComponent<BarClass>())
            {
                if (BarObject[i].GetComponent<BarClass>().Free)
                {
                    BarObject[i].SetActive(false);
                }
            }
        }
    }

    public void CreateBar(GameObject Parent, string color)
    {
        if (Prefab)
        {
            // FreeBar scans the list again on the next line and returns the same first free bar.
            if (FreeBar())
            {
                Bar = FreeBar();
            }
            else
            {
                // The pool only grows. New bars join the list and are reused once they are freed.
                Bar = NGUITools.AddChild(gameObject, Prefab);
                BarObject.Add(Bar);
            }

            Bar.SetActive(true);
            Bar.GetComponent<BarClass>().color = color;
            Bar.GetComponent<BarClass>().Parent = Parent;
            Bar.GetComponent<BarClass>().Free = false;
        }
    }



    GameObject FreeBar()
    {
        for (int i = 0; i < BarObject.Count; i++)
        {
            if (BarObject[i].GetComponent<BarClass>())
            {
                if (BarObject[i].GetComponent<BarClass>().Free)
                {
                    return BarObject[i];
                }
            }
        }
        return null;
    }

    public void DisableObject(GameObject go, float speed)
    {
        StartCoroutine(delay(go, speed));
    }


    IEnumerator delay(GameObject go, float speed)
    {
        // The bar is marked Free only after the wait, so CreateBar cannot take it while it is
        // still showing.
        yield return new WaitForSeconds(speed);
        go.GetComponent<BarClass>().Free = true;
        go.SetActive(false);
    }
}
