using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays a random stair creak when the "Geist" object or a player comes within MaxDistanzSound.
/// Checks run about once a second, and each sound blocks the next for 30 seconds.
/// </summary>
public class Treppe : MonoBehaviour
{
    public AudioSource Audio;
    public AudioClip Treppe1; 
    public AudioClip Treppe2; 
    public AudioClip Treppe3;
    public int Schritt;

    public GameObject Geist;
    public GameObject[] Spieler;

    public bool ScanErfolgt;

    public Vector3 GeistAltePos;
    public Vector3 AlteSpielerPos;

    public float MaxDistanzSound;
    public float DistanzZuSpieler1;
    public bool Verfügbar;

    // Start is called before the first frame update
    void Start()
    {
        // This is a 2-unit radius around the stair object.
        MaxDistanzSound = 2f;
        StartCoroutine(ScanForThings());
        Verfügbar = true;
    }

    // Update is called once per frame
    void Update()
    {
        if(Geist == null)
        {
            Geist = GameObject.FindGameObjectWithTag("Geist");
        }

        // Players are searched while the array is empty or its first player has left; each scan
        // also takes the current players, so joins and leaves are followed.
        if(Spieler.Length == 0 || Spieler[0] == null) {
            Spieler = GameObject.FindGameObjectsWithTag("Player");
        }
        else
        {
            DistanzZuSpieler1 = Vector3.Distance(Spieler[0].transform.position, transform.position);
            // ScanErfolgt stays true through the one-second wait in ScanForThings, so only one
            // scan coroutine runs at a time.
            if (!ScanErfolgt)
            {
                StartCoroutine(ScanForThings());
            }
        }
    }

    // Diese Funktion berechnet/scannt im zeitlichen Abstand, ob Gefahrenoquellen in der Nähe sind. Falls eine
    // in Reichweite ist, spielt sich der Treppen-Sound ab.
    void BerechnungDistanz()
    {
        Spieler = GameObject.FindGameObjectsWithTag("Player");
        if(Geist != null)
        {
            if (Vector3.Distance(Geist.transform.position, transform.position) <= MaxDistanzSound)
            {
                // The creature counts only if it has moved since its last recorded position. A
                // creature standing still in range stays silent.
                if (Geist.transform.position != GeistAltePos)
                {
                    if (!Audio.isPlaying && Verfügbar)
                    {
                        StartCoroutine(TreppenSound());
                    }
                    GeistAltePos = Geist.transform.position;
                }
            }
        }
        if (Spieler.Length != 0) {
            foreach (GameObject player in Spieler)
            {
                AlteSpielerPos = player.transform.position;
                // Players count whenever they are in range, moving or not.
                if (Vector3.Distance(player.transform.position, transform.position) <= MaxDistanzSound)
                {
                    AlteSpielerPos = player.transform.position;
                    if (!Audio.isPlaying && Verfügbar)
                    {
                        StartCoroutine(TreppenSound());
                    }
                }

            }
        }
        
    }



    // Diese Funktion scannt im zeitlichen Abstand, ob Gefahrenoquellen in der Nähe sind. Falls eine
    // in Reichweite ist, spielt sich der Treppen-Sound ab.
    IEnumerator ScanForThings()
    {
        ScanErfolgt = true;
        BerechnungDistanz();
        yield return (new WaitForSeconds(1f));
        ScanErfolgt = false;
    }



    // Spielt die Treppen-Sounds ab.
    IEnumerator TreppenSound()
    {
        // With int bounds the maximum is excluded, so Schritt is 1, 2 or 3.
        Schritt = Random.Range(1, 4);

        if (!Audio.isPlaying)
        {
            // Verfügbar stays false for 30 seconds after the clip starts, even if the clip ends
            // sooner.
            Verfügbar = false;
            if (Schritt == 1)
            {
                Audio.clip = Treppe1;
            }
            if (Schritt == 2)
            {
                Audio.clip = Treppe2;
            }
            if (Schritt == 3)
            {
                Audio.clip = Treppe3;
            }

            Audio.PlayOneShot(Audio.clip, 5F);
            yield return (new WaitForSeconds(30f));       
            Verfügbar = true;
        }
    }
}
