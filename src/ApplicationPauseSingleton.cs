/*
 * Freezes the game and pauses audio whenever the app is paused or loses focus, and restores the
 * earlier time scale and audio pause state once it is unpaused and focused again. One instance
 * survives scene loads, and any duplicate destroys itself in Awake.
 */
using UnityEngine;

public class ApplicationPauseSingleton : MonoBehaviour {
	
	static bool _focus=true;
	static bool _pause=false;
	static float _previousTimeScale=1.0f;
	static bool _previousAudioListenerPauseState=false;
	static bool _paused=false;
	
	static ApplicationPauseSingleton _instance;
	
	public static ApplicationPauseSingleton Instance {
		get{
			if (_instance == null) {
				_instance = (ApplicationPauseSingleton)FindObjectOfType (typeof(ApplicationPauseSingleton));
			}
			return _instance;
		}
	}
	
	void Awake () 
	{
		if (Instance != this) {
			Destroy (gameObject);
			return;		
		}
		DontDestroyOnLoad(gameObject);
	}
	
	void OnApplicationPause(bool isPaused)
	{
		_pause = isPaused;
		SetPause();
	}
	
	void OnApplicationFocus(bool isFocused)
	{
		_focus = isFocused;
		SetPause();
	}
	
	void SetPause()
	{
		if (_pause || !_focus) {
			// Saves the old values only on the first pause, so a second pause or focus-loss event
			// does not overwrite them with the zero time scale.
			if (!_paused) {
				_previousTimeScale = Time.timeScale;
				_previousAudioListenerPauseState = AudioListener.pause;
			}
			_paused = true;
			Time.timeScale = 0.0f;
			AudioListener.pause = true;
		}else{
			_paused = false;
			Time.timeScale = _previousTimeScale;
			AudioListener.pause = _previousAudioListenerPauseState;
		}
	}
}
