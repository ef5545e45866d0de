using UnityEngine;
using MagicalFX;

/// <summary>
/// Takes life from the enemies on maskForAllEnemy within the owner's RadiusAOE: the owner's Damage
/// at once, its PeriodicDamage over TimeForAction, and with Slow its SlowSpeed. A spell is its own
/// owner; a projectile or a unit's front blast gets its owner and target from SetRemoveLife. It hits
/// when its mover arrives, or at once without one.
/// </summary>
public class DamageObject : MonoBehaviour {
	public LayerMask maskForAllEnemy;
	public bool Slow;
	private GameObject owner;
	private Transform target;

	void Start() {
		if (owner == null && GetComponent<CharacterStats>()) {
			owner = gameObject;
			if (!GetComponent<FX_Direction_Mover>()) {
				Hit();
			}
		}
	}

	public void SetRemoveLife(GameObject Owner, Transform Target) {
		owner = Owner;
		target = Target;
		maskForAllEnemy = Owner.GetComponent<TargetSystem>().maskForAllEnemy;
		if (!GetComponent<FX_Direction_Mover>()) {
			Hit();
		}
	}

	protected virtual void Hit() {
		CharacterStats cs = owner.GetComponent<CharacterStats>();
		foreach (Collider c in Physics.OverlapSphere(target ? target.position : transform.position, cs.RadiusAOE, maskForAllEnemy)) {
			CharacterStats enemy = c.GetComponent<CharacterStats>();
			if (!enemy) {
				continue;
			}
			ReductionOfLife.SetHP(owner, c.transform);
			if (cs.TypeOfCharacter == TypeOfCharacter.Magic) {
				ReductionOfLife.HPVisualRemover(owner, c.transform);
			}
			if (cs.PeriodicDamage > 0) {
				enemy.AddDeBuff((DeBuffClass)Effect(new DeBuffClass(), cs.PeriodicDamage, cs));
			}
			if (Slow) {
				DeBuffSpeedClass slow = new DeBuffSpeedClass();
				slow.SetSpeedPerSecond(cs.SlowSpeed);
				enemy.AddDeBuffSpeed((DeBuffSpeedClass)Effect(slow, 0, cs));
			}
		}
		Finish(gameObject, owner == gameObject, cs);
	}

	/// <summary>
	/// An effect of amount every PeriodForAction for TimeForAction, shown as a spell's.
	/// </summary>
	public static BuffClass Effect(BuffClass effect, float amount, CharacteristicClass cs) {
		effect.SetHealthPerSecond(amount);
		effect.SetPerTime(cs.PeriodForAction);
		effect.SetEffectTime(cs.TimeForAction);
		effect.SetMagic(true);
		return effect;
	}

	/// <summary>
	/// A projectile ends when it hits; a spell on the ground stays for its TimeForAction.
	/// </summary>
	public static void Finish(GameObject go, bool spell, CharacteristicClass cs) {
		if (go.GetComponent<FX_Direction_Mover>()) {
			Destroy(go);
		} else if (spell) {
			Destroy(go, cs.TimeForAction);
		}
	}
}
