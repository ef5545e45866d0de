/*
 * Counts in PlayerPrefs under "FirstShow" how many times this component has started, beginning
 * from 0 when unset.
 */
using UnityEngine;

public class FirstShow : MonoBehaviour
{
	void Start ()
    {
        PlayerPrefs.SetInt("FirstShow", PlayerPrefs.GetInt("FirstShow", 0) + 1);
	}
}
