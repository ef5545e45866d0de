using UnityEngine;

/// <summary>
/// Plays the game's sound effects; screens pick one of sounds[] by index.
/// </summary>
public class SoundManager : MonoBehaviour {

	public static SoundManager instance;
	public AudioClip[] sounds = new AudioClip[7];
	public AudioSource source;

	void Awake () {
		instance = this;
		if (source == null) {
			source = gameObject.GetComponent<AudioSource>();
		}
	}

	public void PlaySingleSound (AudioClip clip) {
		source.PlayOneShot (clip);
	}
}
