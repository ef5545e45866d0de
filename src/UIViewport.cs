using UnityEngine;

/// <summary>
/// Viewport camera helps fit a camera view to a smaller portion of the screen, letterboxing the image if necessary.
/// Although this was designed to manipulate a UICamera, it's more generic than that, and can manipulate any camera.
/// If it replaces a generic camera with a viewport camera in the inspector, everything will look identical.
/// </summary>

[RequireComponent(typeof(Camera))]
[ExecuteInEditMode]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
	public float fullSize = 1f;

	Camera mCam;

	/// <summary>
	/// Cache the viewport camera.
	/// </summary>

	void Start ()
	{
		mCam = GetComponent<Camera>();
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	/// <summary>
	/// Sync up both cameras at the end of the frame.
	/// </summary>

	void LateUpdate ()
	{
		if (topLeft != null && bottomRight != null)
		{
			if (topLeft.gameObject.activeInHierarchy)
			{
				Vector3 pos1 = sourceCamera.WorldToScreenPoint(topLeft.position);
				Vector3 pos2 = sourceCamera.WorldToScreenPoint(bottomRight.position);

				// Screen y grows upward, so the bottom edge comes from bottomRight and the height
				// from pos1.y - pos2.y. On a 1920-wide screen, topLeft at x 480 gives a rect x of
				// 0.25.
				Rect rect = new Rect(pos1.x / Screen.width, pos2.y / Screen.height, (pos2.x - pos1.x) / Screen.width, (pos1.y - pos2.y) / Screen.height);
				// The orthographic size scales with the rect's height fraction, so a half-screen
				// area with fullSize 1 gives a size of 0.5.
				float size = rect.height * fullSize;

				// Writes only on change, so an unchanged frame leaves the camera untouched.
				if (rect != mCam.rect) mCam.rect = rect;
				if (mCam.orthographicSize != size) mCam.orthographicSize = size;
				mCam.enabled = true;
			}
			else mCam.enabled = false;
		}
	}
}
