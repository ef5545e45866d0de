/*
 * Upgrade emits a fixed burst of 100 particles from PS.
 */
using UnityEngine;

public class Particlechesteffect : MonoBehaviour {
    public ParticleSystem PS;
    public void Upgrade()
    {
        PS.Emit(100);
    }
}
