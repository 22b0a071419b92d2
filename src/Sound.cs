/*
 * Per-clip settings for AudioManager; source is filled in at runtime and hidden in the inspector.
 */
using UnityEngine;
using UnityEngine.Audio;

[System.Serializable]
public class Sound

{
    public string name;
    public AudioClip clip;

    [Range(0f, 1f)]
    public float volume;
    [Range(.1f, 3f)]
    public float pitch;

    [HideInInspector]
    public AudioSource source;
}
