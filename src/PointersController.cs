using Photon.Pun;
using Photon.Realtime;
using Photon.Voice.PUN;
using Photon.Voice.Unity;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// This class manages visual representation for a user
/// if the user is currently using its microphone.
/// The visual representation consists of two speech bubbles.
/// First bubble is shown when the user is speaking using microphone (PhotonVoiceView.IsRecording)
/// Second bubble is shown when the user is hearing someone speaking (PhotonVoiceView.IsSpeaking)
/// </summary>
[RequireComponent(typeof(PhotonVoiceView))]
public class PointersController : MonoBehaviour
{
    // The objects with bubbles, showing the state of the speaker.
    [SerializeField]
    private GameObject pointerDown;
    [SerializeField]
    private GameObject pointerUp;

    // Private fields.
    private PhotonVoiceView photonVoiceView;

    private void Start()
    {
        // Caching PhotonVoiceView component.
        photonVoiceView = GetComponent<PhotonVoiceView>();
    }

    /// <summary>
    /// Polled every frame. pointerDown follows IsSpeaking and pointerUp follows IsRecording.
    /// </summary>
    private void Update()
    {
        // checking whether somebody is speaking using this user's speaker.
        SetActiveSafe(pointerDown, photonVoiceView.IsSpeaking);

        // checking whether the user is currently recording.
        SetActiveSafe(pointerUp, photonVoiceView.IsRecording);
    }

    /// <summary>
    /// Calls SetActive only when the state differs, so it is not called every frame. A pointer left
    /// unassigned is skipped.
    /// </summary>
    private void SetActiveSafe(GameObject go, bool active)
    {
        if(go != null && go.activeSelf != active)
        {
            go.SetActive(active);
        }
    }
}
