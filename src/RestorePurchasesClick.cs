using UnityEngine;

public class RestorePurchasesClick : MonoBehaviour
{
	// Static Fields
	public static event RestorePurchasesClick.RestoreClick restoreClick;

	// Methods
	private void Awake ()
	{
		// Shown only once the store is ready to restore.
		base.gameObject.SetActive(Purchaser.isInitialized);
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
