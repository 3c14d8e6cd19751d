// Stand-in for UnityEngine.AudioSource, UnityEngine.AudioClip and UnityEngine.Audio (Unity is not available here):
// nothing is heard; a source remembers what it was asked to play and reports isPlaying/time from stand-in time (Time.time).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        public int samples { get; private set; }
        public int frequency { get; private set; }
        public float length => (float)samples / frequency;

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            if (lengthSamples < 0 || channels <= 0 || frequency <= 0)
                throw new ArgumentException("AudioClip.Create: invalid samples, channels or frequency");
            return new AudioClip { name = name, samples = lengthSamples, frequency = frequency };
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        float pitchValue = 1f;

        // For the host and tests: the last clip started by Play(), and every clip given to PlayOneShot, in order.
        [NonSerialized] public AudioClip lastPlayed;
        [NonSerialized] public List<AudioClip> playedOneShots = new List<AudioClip>();

        [NonSerialized] AudioClip playing;          // clip started by Play, null when not playing
        [NonSerialized] float startTime, startPos;  // Time.time and clip position when playing (re)started
        [NonSerialized] float stoppedPos;           // position the next Play starts from
        [NonSerialized] List<float> oneShotEnds = new List<float>();

        static float Now => Time.time;
        bool Active => enabled && gameObject.activeInHierarchy;
        float Duration(float clipSeconds) => pitchValue == 0 ? float.PositiveInfinity : clipSeconds / Mathf.Abs(pitchValue);

        // Clips run out once their length (scaled by pitch) has passed; a disabled or inactive source stops, as in Unity.
        void Refresh()
        {
            if ((playing != null || oneShotEnds.Count > 0) && !Active) { Stop(); return; }
            if (playing != null && Now - startTime >= Duration(playing.length - startPos)) { playing = null; stoppedPos = 0; }
            oneShotEnds.RemoveAll(end => end <= Now);
        }

        public bool isPlaying { get { Refresh(); return playing != null || oneShotEnds.Count > 0; } }

        public float pitch
        {
            get => pitchValue;
            set { if (playing != null) { startPos = time; startTime = Now; } pitchValue = value; }
        }

        public float time
        {
            get { Refresh(); return playing != null ? startPos + (Now - startTime) * Mathf.Abs(pitchValue) : stoppedPos; }
            set
            {
                float t = Mathf.Clamp(value, 0, clip != null ? clip.length : 0);
                if (playing != null) { startPos = t; startTime = Now; } else stoppedPos = t;
            }
        }

        public void Play()
        {
            if (!Active) { Debug.LogWarning("Can not play a disabled audio source"); return; }
            if (clip == null) return;
            lastPlayed = playing = clip;
            startPos = stoppedPos < clip.length ? stoppedPos : 0;
            startTime = Now;
        }

        // Stops the clip and every one-shot; the position goes back to 0.
        public void Stop()
        {
            playing = null;
            stoppedPos = 0;
            oneShotEnds.Clear();
        }

        public void PlayOneShot(AudioClip clip)
        {
            if (!Active) { Debug.LogWarning("Can not play a disabled audio source"); return; }
            if (clip == null) { Debug.LogWarning("PlayOneShot was called with a null AudioClip."); return; }
            playedOneShots.Add(clip);
            oneShotEnds.Add(Now + Duration(clip.length));
        }
    }
}

namespace UnityEngine.Audio
{
    // Only so that `using UnityEngine.Audio;` in src compiles; src uses no member of it.
    public class AudioMixer : Object { }
}
