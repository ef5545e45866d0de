using UnityEngine;

public class RestorePurchasesClick : MonoBehaviour
{
	// Static Fields
	public static event RestorePurchasesClick.RestoreClick restoreClick;

	// Methods
	private void Awake ()
	{
		// Starts hidden.
		base.gameObject.SetActive(false);
	}
	
	private void OnClick ()
	{
		// Null with no subscribers; invoking it then would throw.
		if (restoreClick != null)
		{
			restoreClick();
		}
	}
	public delegate void RestoreClick();
}
