/*
 * Play turns the particle object PS on, and Stop turns it off.
 */
using UnityEngine;

public class ParticleChestAnimation : MonoBehaviour {
    public GameObject PS;
    public void Play()
    {
        PS.SetActive(true);
    }

    public void Stop()
    {
        PS.SetActive(false);
    }
}
