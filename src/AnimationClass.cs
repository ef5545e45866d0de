using UnityEngine;

/// <summary>
/// Sets a unit's Animator triggers. The attack clip's events call the unit's MeleeAttack,
/// RangeAttack or FrontAOE.
/// </summary>
public class AnimationClass : MonoBehaviour {
	public Animator animator;

	public void SetSpeed(float speed) {
		animator.speed = speed;
	}
	public void Attack() {
		animator.SetTrigger("Attack");
	}
	public void Idle() {
		animator.SetTrigger("Idle");
	}
	public void Run() {
		animator.SetTrigger("Run");
	}
	public void Death() {
		animator.SetTrigger("Death");
	}
}
