using UnityEngine;

/// <summary>
/// Pans the camera rig when the field is dragged: Scale world units a pixel, along the field (z) kept
/// from Left to Right and across it (x) from Down to Up. SetBlock(true) holds it still.
/// </summary>
public class RootForBounds : MonoBehaviour {
	public static RootForBounds instance;
	public float Left, Right, Up, Down, Scale;
	private bool block;

	void Awake() {
		instance = this;
	}

	public void SetBlock(bool value) {
		block = value;
	}

	void OnDrag(Vector2 delta) {
		if (!block) {
			Vector3 p = transform.localPosition - new Vector3(delta.x, 0, delta.y) * Scale;
			transform.localPosition = new Vector3(Mathf.Clamp(p.x, Down, Up), p.y, Mathf.Clamp(p.z, Left, Right));
		}
	}
}
