// Stand-in for Unity's audio: AudioClip (sample data), AudioSource (playback state over the clip's length), AudioListener, AudioReverbZone, AudioMixer.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Sample data: channels interleaved, `samples` frames at `frequency`. A clip made with `new` is one silent second.</summary>
    public class AudioClip : Object
    {
        float[] data;
        public int samples { get; private set; }
        public int channels { get; private set; }
        public int frequency { get; private set; }
        public float length => frequency > 0 ? (float)samples / frequency : 0f;

        public AudioClip() : this(1f) { }
        public AudioClip(float seconds) { channels = 1; frequency = 44100; samples = (int)(seconds * frequency); }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency };

        float[] Data => data ??= new float[samples * channels];

        /// <summary>Copies from `offsetSamples` on; reading past the end wraps to the start.</summary>
        public bool GetData(float[] target, int offsetSamples)
        {
            int n = Data.Length; if (n == 0) return false;
            int start = offsetSamples * channels;
            for (int i = 0; i < target.Length; i++) target[i] = data[((start + i) % n + n) % n];
            return true;
        }

        /// <summary>Writes from `offsetSamples` on; writing past the end wraps to the start.</summary>
        public bool SetData(float[] source, int offsetSamples)
        {
            int n = Data.Length; if (n == 0) return false;
            int start = offsetSamples * channels;
            for (int i = 0; i < source.Length; i++) data[((start + i) % n + n) % n] = source[i];
            return true;
        }
    }

    /// <summary>Plays nothing audible: it tracks when its clip (or one-shots) started and is playing until their length has run.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f, pitch = 1f, spatialBlend;
        public bool loop;

        bool started, paused; float startAt, oneShotEnd = float.NegativeInfinity;
        static float Now => Time.unscaledTime;
        float Speed => Mathf.Abs(pitch) > 0f ? Mathf.Abs(pitch) : 1e-6f;

        bool ClipRunning => started && clip != null && (loop || (Now - startAt) * Speed < clip.length);
        /// <summary>True while the clip runs (always when looping) or a one-shot has not ended; false while paused.</summary>
        public bool isPlaying => !paused && (ClipRunning || Now < oneShotEnd);

        public void Play() { if (clip == null) return; started = true; paused = false; startAt = Now; }
        public void Stop() { started = false; paused = false; oneShotEnd = float.NegativeInfinity; }
        public void Pause() { if (isPlaying) paused = true; }
        public void PlayOneShot(AudioClip c) => PlayOneShot(c, 1f);
        public void PlayOneShot(AudioClip c, float volumeScale) { if (c != null) oneShotEnd = Mathf.Max(oneShotEnd, Now + c.length / Speed); }

    }

    /// <summary>The ears of the scene; holds no state besides being enabled.</summary>
    public class AudioListener : Behaviour { }

    /// <summary>Reverb area; the scripts only hold a reference to it.</summary>
    public class AudioReverbZone : Behaviour { }
}

namespace UnityEngine.Audio
{
    /// <summary>Mixer asset: keeps the exposed parameters that are set on it.</summary>
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> values = new Dictionary<string, float>();
        public bool SetFloat(string name, float value) { values[name] = value; return true; }
        public bool GetFloat(string name, out float value) => values.TryGetValue(name, out value);
    }

    /// <summary>Group of a mixer.</summary>
    public class AudioMixerGroup : Object { public AudioMixer audioMixer = new AudioMixer(); }
}
