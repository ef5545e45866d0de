/*
 * Holds a thisParent reference and empty virtual Start and Update hooks that subclasses can
 * override.
 */
using UnityEngine;

public class ParentFollowObject : MonoBehaviour {
	public GameObject thisParent;


	protected virtual void Start () {
	}
	
	protected virtual void Update () {
	}
}
