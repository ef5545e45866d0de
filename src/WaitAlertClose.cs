/*
 * On click, raises the static closeClick event if it has subscribers, which WaitAlert uses.
 */
using UnityEngine;

public class WaitAlertClose : MonoBehaviour {

		public delegate void CloseClick ();
		
		public static event CloseClick closeClick;
		
		void OnClick () {
			if (closeClick != null) 
				closeClick ();
		}
}
