using UnityEngine;

/// <summary>
/// Plays the music of the scene type set in SM before a scene loads. Only the first manager of
/// the session (marked by FirstMusic) stays; the copies in later scenes remove themselves.
/// </summary>
public class MusicManager : MonoBehaviour {

	public static SceneMusic SM = SceneMusic.Menu;
	public bool start;
	public AudioClip[] music = new AudioClip[3];
	public AudioSource source;

	void Awake () {
		if (source == null) {
			source = gameObject.GetComponent<AudioSource>();
		}
	}

	void Start () {
		if (!start) {
			Destroy (gameObject);
			return;
		}
		DontDestroyOnLoad (gameObject);
		Play ();
	}

	void OnLevelWasLoaded (int level) {
		if (start && source.clip != music[(int)SM]) {
			Play ();
		}
	}

	void Play () {
		source.clip = music[(int)SM];
		source.loop = true;
		source.Play ();
	}
}
