/*
 * Measures microphone loudness and shows it as the size of the LautheitOBJ object. While the
 * active scene name contains "Haus" and the Spieler component's Raum is neither empty nor
 * "Draußen", every tenth frame reads the peak of the last 128 recorded samples and maps it to one
 * of five Stufe sizes. SizeAnpassen then enlarges LautheitOBJ and shrinks it back to Min_Size
 * after Abglinkgzeit seconds. Its SphereCollider is enabled only while SpielerTot is false, and
 * recording follows enable, disable, destroy and application focus.
 */
using System.Collections;
using System.Collections.Generic;
using Photon.Pun;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MicInput : MonoBehaviour {
    public static float MicLoudness;

    private string _device;
    public double Lautheit;

    public float MindestLautheit;

    public GameObject LautheitOBJ;

    public float Max_Size, Min_Size;
    public float SollSize;

    public float Abglinkgzeit;

    public float AktuelleSize;

    public float Stufe1;
    public float Stufe2;
    public float Stufe3;
    public float Stufe4;
    public float Stufe5;

    public bool SpielerTot;

    private AudioClip _clipRecord;
    private int _sampleWindow = 128;

    private bool _isInitialized;

    //mic initialization
    void InitMic() {
        if (Microphone.devices.Length == 0) return;
        if (_device == null) _device = Microphone.devices[0];
        // Records into a looping 999-second clip at 44100 Hz, so GetData below reads from a ring
        // buffer.
        _clipRecord = Microphone.Start(_device, true, 999, 44100);
    }

    void StopMicrophone()
    {
        Microphone.End(_device);
    }

    float LevelMax()
    {
        float levelMax = 0;
        float[] waveData = new float[_sampleWindow];
        // Starts the window 129 samples behind the write position, so every read covers only
        // recorded data; until that many samples exist, the method returns 0.
        int micPosition = Microphone.GetPosition(null) - (_sampleWindow + 1); // null means the first microphone
        if (micPosition < 0) return 0;
        _clipRecord.GetData(waveData, micPosition);
        // Getting a peak on the last 128 samples
        for (int i = 0; i < _sampleWindow; i++) {
            // Squaring gives a non-negative power, so positive and negative peaks count alike.
            float wavePeak = waveData[i] * waveData[i];
            if (levelMax < wavePeak) {
                levelMax = wavePeak;
            }
        }
        return levelMax;
    }
    public void UpdateNachXFrames() {
        if (!SpielerTot) {
            MicLoudness = LevelMax();
            // Example: 0.0003 becomes 0.03, then 3, which selects Stufe3; while SpielerTot is true
            // Lautheit keeps its last value.
            Lautheit = System.Math.Round(MicLoudness * 100, 2) * 100;
        }


        if (SpielerTot && LautheitOBJ.transform.GetComponent<SphereCollider>().enabled == true) {
            LautheitOBJ.transform.GetComponent<SphereCollider>().enabled = false;
        }
        if (!SpielerTot && LautheitOBJ.transform.GetComponent<SphereCollider>().enabled == false) {
            LautheitOBJ.transform.GetComponent<SphereCollider>().enabled = true;
        }

        if (Lautheit >= MindestLautheit) {

            if (Lautheit >= MindestLautheit && Lautheit < 2) {
                SollSize = Stufe1;
            }
            if (Lautheit >= 2 && Lautheit < 3) {
                SollSize = Stufe2;
            }
            if (Lautheit >= 3 && Lautheit < 4) {
                SollSize = Stufe3;
            }
            if (Lautheit >= 4 && Lautheit < 5) {
                SollSize = Stufe4;
            }
            if (Lautheit >= 5) {
                SollSize = Stufe5;
            }

            // A new coroutine starts on every call, but SizeAnpassen ignores sizes not above
            // AktuelleSize.
            StartCoroutine(SizeAnpassen(SollSize));
        }
        else {
            SollSize = Min_Size;
            StartCoroutine(SizeAnpassen(SollSize));
        }
    }

    void Update() {
        if (SceneManager.GetActiveScene().name.Contains("Haus") && transform.GetComponent<Spieler>().Raum != "" && transform.GetComponent<Spieler>().Raum != "Draußen" && Time.frameCount % 10 == 0) {
            UpdateNachXFrames();
        }
    }

    public IEnumerator SizeAnpassen(float Soll) {
        // Only growth is applied immediately; the object then always drops back to Min_Size after
        // the wait.
        if (Soll > AktuelleSize) {
            LautheitOBJ.transform.localScale = new Vector3(Soll, Soll, Soll);
            AktuelleSize = Soll;
            yield return new WaitForSeconds(Abglinkgzeit);
            LautheitOBJ.transform.localScale = new Vector3(Min_Size, Min_Size, Min_Size);
            AktuelleSize = Min_Size;
        }
        yield return null;
    }

    void LateUpdate()
    {
    }

    void OnEnable() {
        InitMic();
        _isInitialized = true;
    }

    void OnDisable() {
        StopMicrophone();
    }

    void OnDestroy() {
        StopMicrophone();
    }

    void OnApplicationFocus(bool focus) {
        // OnEnable has already set the flag, so regaining focus restarts recording only after a
        // focus loss stopped it.
        if (focus && !_isInitialized) {
            InitMic();
            _isInitialized = true;
        }
        if (!focus) {
            StopMicrophone();
            _isInitialized = false;
        }
    }
}
