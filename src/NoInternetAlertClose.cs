/*
 * On click, raises the static closeClick event if it has subscribers, which NoInternetAlert uses.
 */
using UnityEngine;

public class NoInternetAlertClose : MonoBehaviour {

	public delegate void CloseClick ();

	public static event CloseClick closeClick;

	void OnClick () {
		if (closeClick != null) 
			closeClick ();
	}
}
