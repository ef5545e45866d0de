/*
 * Plays the win particles when the first star count beats the second on OnChangeButton, and the
 * lose particles otherwise.
 */
using UnityEngine;

public class ParticleWinEffect : MonoBehaviour {

	public ParticleSystem PSwin = null;
	public ParticleSystem PSlose = null;
	
	void Start () {
		EventAgregator.OnChangeButton += ChangeLabel;
	}
	
	void OnDestroy () {
		EventAgregator.OnChangeButton -= ChangeLabel;
	}
	
	void ChangeLabel(int Star1, int Star2){
		if (Star1>Star2){
			PSwin.Play ();
		} else if (Star1<=Star2){
			PSlose.Play ();
		}
	}
}
