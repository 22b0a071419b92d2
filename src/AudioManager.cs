/*
 * Creates one AudioSource per Sound at Awake with its clip, volume and pitch, and plays them by
 * name.
 */
using System;
using UnityEngine;
using UnityEngine.Audio;

public class AudioManager : MonoBehaviour
{
    public Sound[] sounds;

    void Awake()
    {
        foreach (Sound s in sounds)
        {
            s.source = gameObject.AddComponent<AudioSource>();
            s.source.clip = s.clip;

            s.source.volume = s.volume;
            s.source.pitch = s.pitch;
        }
    }

    public void Play(string name)
    {
        // Expects a matching name; the first match wins.
        Sound s = Array.Find(sounds, sound => sound.name == name);
        s.source.Play();
    }

}
