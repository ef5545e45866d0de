/*
 * Starts music on a mixer-routed source and transitions to a chosen mixer snapshot, switching
 * between the first two clips on each fresh start. It mutes the source on VideoBannerShow's play
 * event and unmutes on its stop event, dropping both handlers on destroy. A coroutine reads an
 * exposed mixer parameter into vol every checkTime seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

public class MusicSnapshoter : MonoBehaviour
{
    public AudioMixerSnapshot snapshotForApply;
    public AudioSource musicSource;
    public AudioMixer mixer;
    /// <summary>
    /// Overwritten with the exposed parameter's current value by CheckVol and MixerGet.
    /// </summary>
    float vol;
    public float speedSnapshotApply = 2f;
    public float checkTime = 5f;
    public string stringNameExposedParameter;
    public AudioClip[] clip;
    bool first;

    void Start()
    {
            StartCoroutine(CheckVol());
            VideoBannerShow.PlayEvent += MuteMusic;
            VideoBannerShow.StopEvent += NotMuteMusic;
    }

    private void OnDestroy() {
            VideoBannerShow.PlayEvent -= MuteMusic;
            VideoBannerShow.StopEvent -= NotMuteMusic;
    }

    private void MuteMusic() {
            musicSource.mute = true;
    }

    private void NotMuteMusic() {
            musicSource.mute = false;
    }

    IEnumerator CheckVol() {
            while (true) {
                    mixer.GetFloat(stringNameExposedParameter, out vol);
                    yield return new WaitForSeconds(checkTime);
            }
    }

    void OnClick()
    {
        ApplySnapshot();
    }

    public void MixerSet(float volume)
    {
            mixer.SetFloat(stringNameExposedParameter, volume);
    }

    public bool MixerGet()
    {
        return mixer.GetFloat(stringNameExposedParameter, out vol);
    }

    public void ApplySnapshot()
    {
        if (!musicSource.isPlaying)
        {
            if(clip.Length > 0)
            {
                    // Toggling only when stopped makes starts go clip[0], clip[1], clip[0], and so
                    // on; a single clip always plays clip[0].
                    first = !first;
                    musicSource.clip = first || clip.Length < 2 ? clip[0] : clip[1];
            }
        }
            musicSource.Play();
            // speedSnapshotApply is the transition time in seconds.
            snapshotForApply.TransitionTo(speedSnapshotApply);
    }
}
