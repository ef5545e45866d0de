/*
 * Moves this object to the broadcast local position whenever the hub's position event names its
 * key, subscribing in Start and unsubscribing in OnDestroy.
 */
using UnityEngine;

public class NewLocalPosition : MonoBehaviour
{
	public string key;
	
	void Start() 
	{
		MenuAgregator.LocalPositionEvent += LocalPosition;
	}
	void OnDestroy()
	{
		MenuAgregator.LocalPositionEvent -= LocalPosition;
	}

	void LocalPosition (string Key, Vector3 localPosition)
	{
		if (Key == key) {
			gameObject.transform.localPosition = localPosition;
		}
	}
}
