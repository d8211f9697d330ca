/*
 * Drives the "MakeUpGain" parameter of the voice mixer from a slider. It restores the saved value
 * on enable, defaulting to 0, saves every change, and shows the value rounded on a label.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Audio;


public class SprachChatSliderBoost : MonoBehaviour
{
    public AudioMixerGroup PhotonVoiceAudioMixer;
    public float FloatFürMixer;

    public Text Anzeige;

    private void OnEnable()
    {
        FloatFürMixer = float.Parse(DataToSave.Load("PhotonVoiceBoost", "0"));
        PhotonVoiceAudioMixer.audioMixer.SetFloat("MakeUpGain", FloatFürMixer);
        GetComponent<Slider>().value = FloatFürMixer;
        // Math.Round rounds halves to the even number, so 2.5 is shown as "2" and 3.5 as "4".
        Anzeige.text = Math.Round(FloatFürMixer).ToString();
    }

    public void LautStärkeAnpassenBoost()
    {
        FloatFürMixer = GetComponent<Slider>().value;
        PhotonVoiceAudioMixer.audioMixer.SetFloat("MakeUpGain", FloatFürMixer);
        DataToSave.Save("PhotonVoiceBoost", FloatFürMixer.ToString());
        Anzeige.text = Math.Round(FloatFürMixer).ToString();
    }
}
