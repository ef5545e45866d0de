using UnityEngine;

namespace MagicalFX {
	/// <summary>
	/// Moves an effect at Speed to Target, or along its forward until one is set. It hits when it
	/// gets there or touches a collider on Layer: every script on it then gets Hit.
	/// </summary>
	public class FX_Direction_Mover : MonoBehaviour {
		public float Speed = 30;
		public float Size = 0.5f;
		public LayerMask Layer;
		private Vector3 target;
		private bool aimed;

		public Vector3 Target {
			get { return target; }
			set { target = value; aimed = true; }
		}

		void Update() {
			float step = Speed * Time.deltaTime;
			transform.position = aimed ? Vector3.MoveTowards(transform.position, target, step) : transform.position + transform.forward * step;
			if ((aimed && transform.position == target) || Physics.OverlapSphere(transform.position, Size, Layer).Length > 0) {
				enabled = false;
				SendMessage("Hit");
			}
		}
	}
}
