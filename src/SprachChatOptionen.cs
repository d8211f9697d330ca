/*
 * Loads the saved voice chat on/off and push-to-talk choices and applies them to the Recorder on
 * the "PhotonVoice" object. It also shows them in two toggles and saves any change back as "1" or
 * "0". Start reads the stored values and sets the first transmit state. It then fills the toggles
 * through UpdateButtons and sets up the microphone. The toggle handlers do nothing until geladen
 * is true. Update then enforces the state every frame: with chat off it stays muted, with no
 * push-to-talk it transmits, and with push-to-talk it transmits only while the key is held.
 */
using Photon.Voice.Unity;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;



public class SprachChatOptionen : MonoBehaviour
{
    public GameObject PhotonNetworkObj;

    public bool SprachchatAnAus;
    public int SprachchatAnAusInt;
    public bool PTT;
    public int PTTInt;

    public Toggle SprachChatToggle;
    public Toggle PTTToggle;

    public bool geladen;
    // Start is called before the first frame update
    void Start()
    {
        // A missing key defaults to "1", so voice chat starts switched on. Any stored number other
        // than 1 counts as off.
        SprachchatAnAusInt = int.Parse(DataToSave.Load("SprachchatAnAusInt", "1"));
        if (SprachchatAnAusInt == 1)
        {
            SprachchatAnAus = true;
        }
        else
        {
            SprachchatAnAus = false;
        }
        // Push-to-talk defaults to off when nothing has been saved.
        PTTInt = int.Parse(DataToSave.Load("PTTInt", "0"));
        if (PTTInt == 1)
        {
            PTT = true;
        }
        else
        {
            PTT = false;
        }

        PhotonNetworkObj = GameObject.Find("PhotonVoice");
        // With push-to-talk saved, the microphone stays muted until the key is pressed.
        PhotonNetworkObj.transform.GetComponent<Recorder>().TransmitEnabled = SprachchatAnAus && !PTT;

        UpdateButtons();

        StartCoroutine(MikroEinrichten());

    }

    /// <summary>
    /// Chooses the Photon microphone whose name matches Unity's first device and restarts recording
    /// so the choice takes effect. With no microphone there is no device name to log.
    /// </summary>
    public IEnumerator  MikroEinrichten() 
    {
        PhotonNetworkObj.transform.GetComponent<Recorder>().MicrophoneType = Recorder.MicType.Photon;
        // Collects one index per Unity device. IndexOf returns the first match, so devices
        // ["A","B"] give [0,1], but two devices with the same name would give the same index
        // twice.
        List<int> Mikros = new List<int> { };

        int Zähler = Recorder.PhotonMicrophoneEnumerator.Count;

        foreach (string Gerät in Microphone.devices)
        {
            Mikros.Add(Array.IndexOf(Microphone.devices, Gerät));
        }

        foreach(int Eintrag in Mikros)
        {
            // Compares Unity's first device name with Photon's name at each index, and the last
            // match wins. With Unity devices ["Headset","Webcam"] and Photon names
            // ["Webcam","Headset"], index 1 is chosen.
            if (Microphone.devices[0] == Recorder.PhotonMicrophoneEnumerator.NameAtIndex(Eintrag))
            {
                PhotonNetworkObj.transform.GetComponent<Recorder>().PhotonMicrophoneDeviceId = Eintrag;
            }
        }
        
        // Restarts the recording so that the newly chosen device ID takes effect.
        PhotonNetworkObj.transform.GetComponent<Recorder>().RestartRecording(false);
        yield return new WaitForEndOfFrame();
        if (Microphone.devices.Length == 0) yield break;
        Debug.Log("SprachChat Unity verwendet folgendes Mikro: " + Microphone.devices[0]);
        Debug.Log("SprachChat Photon verwendet folgendes Mikro: " + PhotonNetworkObj.transform.GetComponent<Recorder>().PhotonMicrophoneDeviceId.ToString());
            
    }

    public void SprachChatFunktion()
    {
        if (geladen == true)
        {
            if (SprachChatToggle.isOn == true)
            {
                // Only the flag and the saved value change here; Update opens or closes
                // transmission on the next frame.
                SprachchatAnAus = true;
                StartCoroutine(MikroEinrichten());
            }
            else
            {
                SprachchatAnAus = false;
            }

            if (SprachchatAnAus == true)
            {
                DataToSave.Save("SprachchatAnAusInt", "1");
            }
            else
            {
                DataToSave.Save("SprachchatAnAusInt", "0");
            }
        }
    }

    public void PushToTalkFunktion()
    {
        PhotonNetworkObj = GameObject.Find("PhotonVoice");
        if (geladen == true)
        {
            if (PTTToggle.isOn == true) 
            {
                PTT = true;
                // Switching push-to-talk on mutes at once. Switching it off leaves the re-enabling
                // to Update.
                if (PhotonNetworkObj.transform.GetComponent<Recorder>().TransmitEnabled == true)
                {
                    PhotonNetworkObj.transform.GetComponent<Recorder>().TransmitEnabled = false;
                }
            }
            else 
            {
                PTT = false;
            }

            if (PTT == true)
            {
                DataToSave.Save("PTTInt", "1");
            }
            else
            {
                DataToSave.Save("PTTInt", "0");
            }
        }


    }

    public void UpdateButtons()
    {
        // Setting isOn fires the toggle handlers, and geladen is still false at that point. The
        // handlers therefore neither save nor react to these first values, and geladen is set only
        // afterwards.
        if (geladen == false) 
        {
            SprachChatToggle.isOn = SprachchatAnAus;
            PTTToggle.isOn = PTT;
            geladen = true;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Keeps looking the object up by name until it exists. In that frame no transmit state is
        // changed.
        if (PhotonNetworkObj == null) 
        {
            PhotonNetworkObj = GameObject.Find("PhotonVoice");
        }
        else if (SprachchatAnAus == false)
        {
            // Chat switched off wins over push-to-talk and forces mute every frame.
            PhotonNetworkObj.transform.GetComponent<Recorder>().TransmitEnabled = false;
        }
        else if (PTT == false)
        {
            if (PhotonNetworkObj.transform.GetComponent<Recorder>().TransmitEnabled == false)
            {
                PhotonNetworkObj.transform.GetComponent<Recorder>().TransmitEnabled = true;
            }
        }
        else 
        {
            // With push-to-talk on, transmission opens on the frame the key goes down and closes
            // on the frame it comes up.
            if (Input.GetKeyDown(Steuerung.GM.PushToTalk))
            {
                if (PhotonNetworkObj.transform.GetComponent<Recorder>().TransmitEnabled == false)
                {
                    PhotonNetworkObj.transform.GetComponent<Recorder>().TransmitEnabled = true;
                }
            }
            if (Input.GetKeyUp(Steuerung.GM.PushToTalk))
            {
                if (PhotonNetworkObj.transform.GetComponent<Recorder>().TransmitEnabled == true)
                {
                    PhotonNetworkObj.transform.GetComponent<Recorder>().TransmitEnabled = false;
                }
            }
        
        }


    }
}
