using UnityEngine;

/// <summary>
/// A unit's hit sound.
/// </summary>
public class SoundMeleeClass : MonoBehaviour {
	public AudioSource source;

	public void Play() {
		source.Play();
	}
}
