// Plain stand-in for part of Unity's engine: sounds with no sound device. Each sound that starts is
// printed and kept in AudioSource.played for the host to read.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public static readonly List<string> played = new List<string>();
        public AudioClip clip;
        public float volume = 1;
        public float pitch = 1;

        public void Play() => Begin(clip);
        public void PlayOneShot(AudioClip clip, float volumeScale = 1) => Begin(clip);

        private void Begin(AudioClip sound)
        {
            if (sound is null)
            {
                Debug.LogWarning("an AudioSource was asked to play a null clip");
                return;
            }
            played.Add(sound.name);
            Debug.Log("[sound] " + sound.name);
        }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        private readonly Dictionary<string, float> values = new Dictionary<string, float>();

        public bool SetFloat(string name, float value)
        {
            values[name] = value;
            return true;
        }

        public bool GetFloat(string name, out float value) => values.TryGetValue(name, out value);
    }
}
