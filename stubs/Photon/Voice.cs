// Stand-in for Photon Voice 2 (Recorder, Speaker, PhotonVoiceView) and the PUN demo namespace: components that hold their state.
using UnityEngine;

namespace Photon.Voice
{
    /// <summary>The microphones Photon's own capture sees: the same devices as UnityEngine.Microphone.</summary>
    public class AudioInEnumerator
    {
        public int Count => Microphone.devices.Length;
        public string NameAtIndex(int i) => i >= 0 && i < Count ? Microphone.devices[i] : null;
    }
}

namespace Photon.Voice.Unity
{
    /// <summary>Captures the microphone; it records only while enabled with a device and transmits only while also TransmitEnabled.</summary>
    public class Recorder : MonoBehaviour
    {
        public enum MicType { Unity, Photon }
        public static readonly Photon.Voice.AudioInEnumerator PhotonMicrophoneEnumerator = new Photon.Voice.AudioInEnumerator();
        public MicType MicrophoneType = MicType.Unity;
        public int PhotonMicrophoneDeviceId = -1;
        public bool TransmitEnabled = true;
        public int RestartCount { get; private set; }
        public bool IsRecording => enabled && gameObject.activeInHierarchy && Microphone.devices.Length > 0;
        public bool IsCurrentlyTransmitting => IsRecording && TransmitEnabled;
        public void RestartRecording(bool force = false) => RestartCount++;
    }

    /// <summary>Plays a remote voice; nobody else is in the room, so it never plays.</summary>
    public class Speaker : MonoBehaviour
    {
        public bool IsPlaying => false;
    }
}

namespace Photon.Voice.PUN
{
    public class PhotonVoiceView : MonoBehaviour
    {
        public Photon.Voice.Unity.Recorder RecorderInUse;
        public Photon.Voice.Unity.Speaker SpeakerInUse;
        /// <summary>The recorder set, else one on this object, else the primary one in the scene (object "PhotonVoice").</summary>
        Photon.Voice.Unity.Recorder Rec => RecorderInUse != null ? RecorderInUse
            : GetComponentInChildren<Photon.Voice.Unity.Recorder>() ?? FindObjectOfType<Photon.Voice.Unity.Recorder>();
        /// <summary>True on the local player's view while its recorder transmits.</summary>
        public bool IsRecording => (GetComponent<Photon.Pun.PhotonView>()?.IsMine ?? true) && Rec != null && Rec.IsCurrentlyTransmitting;
        /// <summary>True while a remote voice plays through this view's speaker.</summary>
        public bool IsSpeaking => SpeakerInUse != null && SpeakerInUse.IsPlaying;
    }
}

namespace Photon.Pun.Demo.PunBasics
{
    /// <summary>PUN Basics demo's name field; only here so the demo namespace that a script imports exists.</summary>
    public class PlayerNameInputField : MonoBehaviour { }
}
