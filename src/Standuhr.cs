/*
 * Plays a looping ticking clip on the object's AudioSource and, after a random wait, one chime,
 * then goes back to ticking and schedules the next chime. Two flags pass control between the
 * coroutine and Update. The coroutine switches from ticking to chiming, and Update switches back
 * when the chime has stopped playing and restarts the coroutine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Standuhr : MonoBehaviour
{
    public AudioClip Uhr_Laufen, Uhr_Klingeln;
    public bool Klicken, Läuten;

    void Start()
    {
        Klicken = true;
        StartCoroutine(UhrLäuft());
    }

    public IEnumerator UhrLäuft()
    {
        // The int overload of Random.Range excludes the maximum, so the wait is 15 to 119 whole
        // seconds.
        int Ausbleiben = UnityEngine.Random.Range(15, 120);
        yield return new WaitForSeconds(Ausbleiben);

        Läuten = true;
        Klicken = false;
    }

    void Update()
    {
        if (Klicken == true)
        {
            if (GetComponent<AudioSource>().clip != Uhr_Laufen)
            {
                GetComponent<AudioSource>().loop = true;
                GetComponent<AudioSource>().clip = Uhr_Laufen;
                GetComponent<AudioSource>().Play();
            }
        }
        if (Läuten == true)
        {
            if (GetComponent<AudioSource>().clip != Uhr_Klingeln)
            {
                GetComponent<AudioSource>().loop = false;
                GetComponent<AudioSource>().clip = Uhr_Klingeln;
                GetComponent<AudioSource>().Play();

            }
            if (!GetComponent<AudioSource>().isPlaying)
            {
                Läuten = false;
                Klicken = true;
                StartCoroutine(UhrLäuft());
            }
        }

    }
}
