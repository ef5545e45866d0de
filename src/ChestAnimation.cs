/*
 * Each public method fires one trigger on this object's Animator: BeforeOpen fires Idle, and Open,
 * Tap and Tap2 fire triggers of their own name. AfterOpen does nothing.
 */
using UnityEngine;

public class ChestAnimation : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}

    public void BeforeOpen()
    {
        gameObject.GetComponent<Animator>().SetTrigger("Idle");

    }

    public void Open()
    {

        gameObject.GetComponent<Animator>().SetTrigger("Open");
    }

    public void Tap()
    {
        gameObject.GetComponent<Animator>().SetTrigger("Tap");
    }
    public void Tap2()
    {
        gameObject.GetComponent<Animator>().SetTrigger("Tap2");
    }



    public void AfterOpen()
    {
    }
}
