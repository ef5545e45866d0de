/*
 * Blast emits a burst of particles from PS, 30 by default.
 */
using UnityEngine;

public class ParticleCoin : MonoBehaviour {

    public ParticleSystem PS;
    public int particles = 30;
    public void Blast()
    {
        PS.Emit(particles);
    }

}
