/*
 * Sets one player's voice volume from a slider, both when the slider is enabled and whenever it
 * changes. Nothing happens until both Spieler and SpielerAudioSource are set, and the volume is
 * only written when it differs from the slider value.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Audio;


public class SprachChatSlider : MonoBehaviour
{
    public string Spielername;
    public GameObject Spieler;
    public AudioSource SpielerAudioSource;
    
    public AudioMixerGroup PhotonVoiceMixer;
    public float FloatFürMixer;

    private void OnEnable()
    {
        if (Spieler != null)
        {
            if (SpielerAudioSource != null && SpielerAudioSource.volume != GetComponent<Slider>().value)
            {
                SpielerAudioSource.volume = GetComponent<Slider>().value;
            }
        }
    }

    public void LautStärkeAnpassenSpieler()
    {
        if (Spieler != null)
        {
            if (SpielerAudioSource != null && SpielerAudioSource.volume != GetComponent<Slider>().value)
            {
                SpielerAudioSource.volume = GetComponent<Slider>().value;
            }
        }
    }
}
