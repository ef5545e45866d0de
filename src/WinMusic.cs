using UnityEngine;

/// <summary>
/// Plays the sounds of the battle's result: clips[i] on request.
/// </summary>
public class WinMusic : MonoBehaviour {
	public static WinMusic instance;
	public AudioClip[] clips;

	void Awake() {
		instance = this;
	}

	public void Play(int number) {
		GetComponent<AudioSource>().PlayOneShot(clips[number]);
	}
}
