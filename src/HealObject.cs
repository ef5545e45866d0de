using UnityEngine;
using MagicalFX;

/// <summary>
/// A healing spell: gives its Heal at once and its PeriodicHeal over TimeForAction to the friends on
/// maskForAllEnemy within RadiusAOE, when its mover arrives or at once without one.
/// </summary>
public class HealObject : MonoBehaviour {
	public LayerMask maskForAllEnemy;

	void Start() {
		if (!GetComponent<FX_Direction_Mover>()) {
			Hit();
		}
	}

	void Hit() {
		CharacterStats cs = GetComponent<CharacterStats>();
		foreach (Collider c in Physics.OverlapSphere(transform.position, cs.RadiusAOE, maskForAllEnemy)) {
			CharacterStats friend = c.GetComponent<CharacterStats>();
			if (!friend) {
				continue;
			}
			AdditionOfLife.SetHP(gameObject, c.transform);
			AdditionOfLife.HPVisualAdder(gameObject, c.transform);
			if (cs.PeriodicHeal > 0) {
				friend.AddBuff(DamageObject.Effect(new BuffClass(), cs.PeriodicHeal, cs));
			}
		}
		DamageObject.Finish(gameObject, true, cs);
	}
}
