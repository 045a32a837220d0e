// Stand-in for UnityEngine's AudioSource: in Unity it plays clips through the audio mixer. Here nothing is heard:
// a play lasts the clip's length (divided by pitch) in scaled game time, or until Stop when the clip loops, and
// isPlaying tells whether a play or a one-shot still lasts; volume stays within 0 and 1. As in Unity, a new clip
// stops the playing one (its one-shots go on). Each play and stop is logged.
using System;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public AudioClip clip
        {
            get { return assigned; }
            set
            {
                if (value == assigned) return;
                if (isActiveAndEnabled && ClipPlaying) StandIn.Log("audio stop '" + playing.name + "' on " + name);
                playing = null;
                assigned = value;
            }
        }
        AudioClip assigned;
        public bool loop;
        public bool playOnAwake = true;
        public float volume { get { return vol; } set { vol = Mathf.Clamp01(value); } }
        float vol = 1f;
        public float pitch = 1f;

        [NonSerialized] AudioClip playing, last;
        [NonSerialized] float started, shotsEnd = float.NegativeInfinity;
        [NonSerialized] bool awoken;

        public bool isPlaying
        {
            get
            {
                Wake();
                if (!isActiveAndEnabled) return false;
                return ClipPlaying || Time.time < shotsEnd;
            }
        }

        bool ClipPlaying => playing != null && (loop || Time.time < started + playing.length / Mathf.Abs(pitch));

        public void Play()
        {
            awoken = true;
            if (!isActiveAndEnabled) return;
            playing = clip;
            started = Time.time;
            if (clip != null) Played(clip, "");
        }

        public void PlayOneShot(AudioClip clip, float volumeScale = 1f)
        {
            Wake();
            if (clip == null || !isActiveAndEnabled) return;
            shotsEnd = Mathf.Max(shotsEnd, Time.time + clip.length / Mathf.Abs(pitch));
            Played(clip, " (one shot)");
        }

        public void Stop()
        {
            if (isPlaying) StandIn.Log("audio stop '" + last.name + "' on " + name);
            playing = null;
            shotsEnd = float.NegativeInfinity;
        }

        void Played(AudioClip c, string how)
        {
            last = c;
            StandIn.Log("audio play '" + c.name + "' on " + name + how);
        }

        /// <summary>
        /// Unity plays a playOnAwake source when it is first enabled on an active object. Here that happens at the
        /// source's first use or in the frame it is first active and enabled (WakeAll), whichever comes first.
        /// </summary>
        void Wake()
        {
            if (awoken || gameObject.asset || !isActiveAndEnabled) return;
            awoken = true;
            if (playOnAwake) Play();
        }

        /// <summary>Called once a frame by the frame loop, after Start.</summary>
        internal static void WakeAll()
        {
            foreach (GameObject go in StandIn.Objects)
            {
                if (!go.activeInHierarchy) continue;
                foreach (AudioSource s in go.GetComponents<AudioSource>()) s.Wake();
            }
        }
    }
}
