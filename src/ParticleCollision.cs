using UnityEngine;

/// <summary>
/// Marks a unit's particle effect whose particles hit other objects.
/// </summary>
public class ParticleCollision : MonoBehaviour {
	public ParticleSystem PS;
}
