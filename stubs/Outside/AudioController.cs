// Small working replacement, written from its callers, of an audio asset's static API: each item
// name plays through an AudioSource of its own (on an object "AudioController/<name>", kept across
// levels), with volume, delay and fade-out.
using System.Collections;
using UnityEngine;

public static class AudioController
{
    class Runner : MonoBehaviour { }

    static AudioSource Source(string audioID)
    {
        GameObject g = Engine.Find("AudioController/" + audioID);
        if (!g)
        {
            g = new GameObject("AudioController/" + audioID);
            g.AddComponent<Runner>();
            g.AddComponent<AudioSource>().clip = new AudioClip { name = audioID };
            Object.DontDestroyOnLoad(g);
        }
        return g.GetComponent<AudioSource>();
    }

    public static void Play(string audioID) => Play(audioID, 1, 0, 0);

    public static void Play(string audioID, Transform parentObj, float volume, float delay, float startTime)
    {
        Play(audioID, volume, delay, startTime);
        Source(audioID).transform.position = parentObj.position;
    }

    public static void Play(string audioID, float volume, float delay, float startTime)
    {
        AudioSource s = Source(audioID);
        s.volume = volume;
        Restart(s, Start(s, delay));
    }

    static IEnumerator Start(AudioSource s, float delay)
    {
        if (delay > 0) yield return new WaitForSeconds(delay);
        s.Play();
    }

    public static void Stop(string audioID) => Stop(audioID, 0);

    public static void Stop(string audioID, float fadeOut)
    {
        AudioSource s = Source(audioID);
        Restart(s, Fade(s, fadeOut));
    }

    // A new Play or Stop of an item ends its pending delay or fade.
    static void Restart(AudioSource s, IEnumerator routine)
    {
        var runner = s.GetComponent<Runner>();
        Engine.StopCoroutines(runner);
        runner.StartCoroutine(routine);
    }

    static IEnumerator Fade(AudioSource s, float fadeOut)
    {
        float start = s.volume;
        while (fadeOut > 0 && s.volume > 0)
        {
            s.volume -= start * Time.deltaTime / fadeOut;
            yield return null;
        }
        s.Stop();
    }
}
