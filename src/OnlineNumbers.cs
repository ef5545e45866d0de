/*
 * Starts the online server if one exists and shows each online count raised by
 * MenuAgregator.OnlineEvent on this object's label.
 */
using UnityEngine;

public class OnlineNumbers : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if (OnlineServer.instance){
			OnlineServer.instance.OnInit();
		}
		MenuAgregator.OnlineEvent += Online;
	}
	
	void OnDestroy () {
		MenuAgregator.OnlineEvent -= Online;
	}
	
	void Online (int value) {
		// The shown number is the reported value plus 100, e.g. 25 displays as 125.
		gameObject.GetComponent<UILabel>().text = Words.GetWords("Online")+" : "+(value+100);
	}
}
