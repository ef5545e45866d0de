/*
 * Exposes the most recently awakened TestPanel through the static instance field set in Awake.
 */
using UnityEngine;

public class TestPanel : MonoBehaviour {
	public static TestPanel instance;
	void Awake () {
		instance = this;
	}

}
