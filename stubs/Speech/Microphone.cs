// Stand-in for UnityEngine.Microphone: one device whose recorded samples the host hands in (Microphone.HostSamples).
namespace UnityEngine
{
    public static class Microphone
    {
        public const string DeviceName = "Stand-in Mikrofon";
        static AudioClip clip;
        static bool recording, looping;
        static int position;

        static Microphone() { Engine.Resetting += () => { clip = null; recording = false; position = 0; }; }

        public static string[] devices => new[] { DeviceName };

        // null or "" means the default (the only) device.
        static bool Known(string device) => string.IsNullOrEmpty(device) || device == DeviceName;

        /// <summary>Starts recording into a new clip of lengthSec * frequency samples, one channel.</summary>
        public static AudioClip Start(string deviceName, bool loop, int lengthSec, int frequency)
        {
            if (!Known(deviceName)) { Debug.LogError("Starting microphone failed. Unknown device \"" + deviceName + "\"."); return null; }
            clip = AudioClip.Create("Microphone", lengthSec * frequency, 1, frequency, false);
            recording = true; looping = loop; position = 0;
            return clip;
        }

        public static void End(string deviceName) { if (Known(deviceName)) { recording = false; position = 0; } }
        public static bool IsRecording(string deviceName) => Known(deviceName) && recording;
        /// <summary>The sample the next recorded sample goes to.</summary>
        public static int GetPosition(string deviceName) => Known(deviceName) && recording ? position : 0;

        /// <summary>Stand-in only: the device records these samples at the current position (wrapping round a
        /// looping clip; a clip that does not loop stops recording when full).</summary>
        public static void HostSamples(float[] samples)
        {
            if (!recording || clip == null || samples == null) return;
            int length = clip.samples, n = samples.Length;
            if (!looping && n > length - position) { n = length - position; System.Array.Resize(ref samples, n); }
            clip.SetData(samples, position);
            position += n;
            if (looping) position %= length;
            else if (position >= length) { recording = false; position = 0; }
        }
    }
}
