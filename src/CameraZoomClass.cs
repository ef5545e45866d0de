using UnityEngine;

/// <summary>
/// Zooms the battle camera on a scroll, its field of view kept from Min to Max. SetBlock(true) holds
/// it still.
/// </summary>
public class CameraZoomClass : MonoBehaviour {
	public static CameraZoomClass instance;
	public Camera camera;
	public float Min = 30, Max = 70, Speed = 5;
	private bool block;

	void Awake() {
		instance = this;
	}

	public void SetBlock(bool value) {
		block = value;
	}

	void OnScroll(float delta) {
		if (!block) {
			camera.fieldOfView = Mathf.Clamp(camera.fieldOfView - delta * Speed, Min, Max);
		}
	}
}
