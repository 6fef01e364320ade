// Stand-in for Unity's AudioSource: plays nothing, but keeps clip, volume, loop and the playing position in unscaled time.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Plays no sound, but tracks clip, volume, loop and play position on the unscaled clock, so
    /// isPlaying and time behave as if it did.
    /// </summary>
    public sealed class AudioSource : Behaviour
    {
        float vol = 1, start, oneShotEnd;
        float? pausedAt;
        bool playing;
        static float Now => Time.unscaledTime;
        float Length => clip != null ? clip.length : 0;

        public AudioClip clip { get; set; }
        public float volume { get => vol; set => vol = Mathf.Clamp01(value); }
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool isPlaying => playing && pausedAt == null && (loop || Now < start + Length) || Now < oneShotEnd;
        public float time
        {
            get { float t = (pausedAt ?? Now) - start; return !playing || t < 0 ? 0 : loop && Length > 0 ? t % Length : Math.Min(t, Length); }
            set { if (playing) start = (pausedAt ?? Now) - value; }
        }

        public void Play() => PlayDelayed(0);
        public void PlayDelayed(float delay) { if (clip == null) return; playing = true; pausedAt = null; start = Now + delay; }
        public void PlayOneShot(AudioClip clip, float volumeScale = 1) { if (clip != null) oneShotEnd = Math.Max(oneShotEnd, Now + clip.length); }
        public void Stop() { playing = false; pausedAt = null; oneShotEnd = 0; }
        public void Pause() { if (playing && pausedAt == null) pausedAt = Now; }
        void OnDisable() => Stop();

        // A new object at the position plays the clip and is destroyed when it ends.
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume = 1)
        {
            if (clip == null) return;
            var g = new GameObject("One shot audio");
            g.transform.position = position;
            var s = g.AddComponent<AudioSource>();
            s.clip = clip; s.volume = volume; s.Play();
            Destroy(g, clip.length * Math.Max(Time.timeScale, 0.01f));
        }
    }
}
