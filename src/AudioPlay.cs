/*
 * Plays this object's AudioSource once the object starts, then waits in a coroutine until the
 * source stops playing and raises OnAudioPlayEnd for any listeners.
 */
using UnityEngine;
using System;
using System.Collections;
using ClientLogic;

[RequireComponent(typeof(AudioSource))]
public class AudioPlay : MonoBehaviour {
    public event Action OnAudioPlayEnd;
    private AudioSource audiosource;

    void Start () {
        audiosource = GetComponent<AudioSource>();
        // Unity also reports isPlaying as false while the source is paused, so a pause ends the
        // wait below just as the clip finishing does.
        audiosource.Play();

        StartCoroutine(WaitForSound());
    }

    public bool HasAddReturnEventListen {
        get {
            // True once at least one handler has subscribed to OnAudioPlayEnd.
            return OnAudioPlayEnd != null;
        }
    }

    public IEnumerator WaitForSound() {
        yield return new WaitUntil(() => audiosource.isPlaying == false);
        OnAudioPlayEnd.SafeInvoke();
    }
}
