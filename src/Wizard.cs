using UnityEngine;

namespace MagicalFX {
	/// <summary>
	/// Shoots a unit's or tower's projectiles: each carries the shooter, its target and its side.
	/// </summary>
	public class Wizard : MonoBehaviour {
		public GameObject[] Skills;
		public string Side;
		/// <summary>
		/// Where shots start when set up high, as from the top of a tower.
		/// </summary>
		public Vector3 Up = new Vector3(0, 5, 0);
		private GameObject owner;
		private Transform target;
		private bool up;

		public void SetRemoveLife(GameObject Owner, Transform Target) {
			owner = Owner;
			target = Target;
		}

		public void SetUP(bool value) {
			up = value;
		}

		public void Shoot(GameObject skill) {
			GameObject g = (GameObject)Instantiate(skill, transform.position + (up ? Up : Vector3.zero), skill.transform.rotation);
			if (g.GetComponent<MagicSide>()) {
				g.GetComponent<MagicSide>().Side = Side;
				g.GetComponent<MagicSide>().Review();
			}
			if (target) {
				g.transform.forward = (target.position - g.transform.position).normalized;
				g.GetComponent<FX_Direction_Mover>().Target = target.position;
			}
			g.GetComponent<DamageObject>().SetRemoveLife(owner, target);
		}
	}
}
