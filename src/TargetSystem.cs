using UnityEngine;

/// <summary>
/// Finds what a unit goes for: the nearest living character on maskForEnemy within Radius, else the
/// nearest living one on maskForBuilding. MagicSide sets the masks for the unit's side.
/// </summary>
public class TargetSystem : MonoBehaviour {
	public float coef = 1.2f;
	public float Radius = 300;
	public Posibility posibility;
	public LayerMask maskForEnemy;
	public LayerMask maskForBuilding;
	public LayerMask maskForAllEnemy;
	private Transform target;

	public Transform GetTarget() {
		return target;
	}

	public void NewTarget() {
		target = Nearest(maskForEnemy) ?? Nearest(maskForBuilding);
	}

	Transform Nearest(LayerMask mask) {
		Transform best = null;
		foreach (Collider c in Physics.OverlapSphere(transform.position, Radius, mask)) {
			CharacterStats cs = c.GetComponent<CharacterStats>();
			if (c.gameObject != gameObject && cs && cs.StateOfCharacter == StateOfCharacter.Live
				&& (best == null || Vector3.Distance(transform.position, c.transform.position) < Vector3.Distance(transform.position, best.position))) {
				best = c.transform;
			}
		}
		return best;
	}
}
