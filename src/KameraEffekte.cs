/*
 * Drives two camera effects: a damage flash and a heartbeat sound during a ghost hunt. TakeDMG
 * starts SchadenKamera, which activates the Schaden volume, sets the blend flags, fires the "hit"
 * animator trigger and plays a random hit clip. Update then fades the volume weight up and back
 * down. Separately, in gameplay scenes Update plays a heartbeat clip on AudioL while the player is
 * indoors, alive, and the Geist is hunting, and stops AudioL in every other case. The player's
 * Geschlecht value picks the clip set in both paths.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.SceneManagement;
using TMPro;

public class KameraEffekte : MonoBehaviour
{
    /// <summary>
    /// Needs a Volume component. Start reads it directly, so it must be assigned before Start;
    /// Update only refills it from child 0 when it is null.
    /// </summary>
    public GameObject Schaden;
    public GameObject KameraParent;

    /// <summary>
    /// True for one second after a hit starts; a TakeDMG call during that time plays no effect.
    /// </summary>
    public bool SchadenInProgress;

    /// <summary>
    /// True while the damage fade runs; SchadenWeightBlendenZunahme marks the rising phase, and
    /// false means falling.
    /// </summary>
    public bool SchadenWeightBlenden;
    public bool SchadenWeightBlendenZunahme;

    /// <summary>
    /// Each list needs at least one clip for the player groups that use it. With an empty list,
    /// Random.Range(0, 0) returns 0 and indexing element 0 throws.
    /// </summary>
    public List<AudioClip> Treffer;
    public List<AudioClip> Treffer_F;
    public AudioClip HeartBeatANDHeavyBreathing;
    public AudioClip HeartBeatANDHeavyBreathing_F;
    /// <summary>
    /// Shared by the heartbeat clip and the hit one-shots.
    /// </summary>
    public AudioSource AudioL;

    /// <summary>
    /// Looked up by the tag "Geist" when null, so it may stay null in scenes without such an
    /// object.
    /// </summary>
    public GameObject Geist;
    public GameObject Spieler; 
    // Start is called before the first frame update
    void Start()
    {
        // Starts with the effect invisible: weight 0, object inactive, on layer 0.
        Schaden.GetComponent<Volume>().weight = 0;
        Schaden.SetActive(false);
        Schaden.layer = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if (Schaden == null)
        {
            Schaden = transform.GetChild(0).gameObject;
        }

        if (SchadenWeightBlenden == true)
        {
            // Steps 0.1 per frame, so the weight goes from 0 to 1 in about ten frames and back
            // down in about ten more. The speed therefore depends on frame rate.
            if (SchadenWeightBlendenZunahme == true && Schaden.GetComponent<Volume>().weight < 1)
            {
                Schaden.GetComponent<Volume>().weight = Schaden.GetComponent<Volume>().weight + 0.1f;
            }
            else
            {
                SchadenWeightBlendenZunahme = false;
                if (Schaden.GetComponent<Volume>().weight > 0)
                {
                    Schaden.GetComponent<Volume>().weight = Schaden.GetComponent<Volume>().weight - 0.1f;
                }
                else
                {
                    // The fade ends once the weight is no longer above zero; the Schaden object
                    // itself stays active.
                    SchadenWeightBlenden = false;
                }
            }
        }

        // Only outside the main menus and the Loading scene; in those three the final else stops
        // AudioL.
        if (SceneManager.GetActiveScene().name != "MainMenu" && SceneManager.GetActiveScene().name != "MainMenuAfterStart" && SceneManager.GetActiveScene().name != "Loading")
        {
            // An empty Raum or "Draußen" counts as not inside, and AudioL is stopped.
            if (Spieler.transform.GetComponent<Spieler>().Raum!="Draußen" && Spieler.transform.GetComponent<Spieler>().Raum != "")
            {
                if (Geist == null)
                {
                    // The heartbeat logic starts on a later frame, once a Geist has been found;
                    // the search repeats every frame while none exists.
                    Geist = GameObject.FindGameObjectWithTag("Geist");
                }
                else
                {
                    if (Geist.transform.GetComponent<Geist>().JagdModus == true)
                    {
                        // Geschlecht values 0–3, 8–11 and 16–19 (value / 4 even) use the _F clips;
                        // 4–7, 12–15 and 20–23 (value / 4 odd) use the others. For example, 9 / 4
                        // = 2 gives _F and 13 / 4 = 3 gives the other set. Values outside 0–23 get
                        // no heartbeat and no hit clip.
                        if (Spieler.transform.GetComponent<movementplayer>().Geschlecht == 0 ||
                            Spieler.transform.GetComponent<movementplayer>().Geschlecht == 1 ||
                            Spieler.transform.GetComponent<movementplayer>().Geschlecht == 2 ||
                            Spieler.transform.GetComponent<movementplayer>().Geschlecht == 3 ||
                            Spieler.transform.GetComponent<movementplayer>().Geschlecht == 8 ||
                            Spieler.transform.GetComponent<movementplayer>().Geschlecht == 9 ||
                            Spieler.transform.GetComponent<movementplayer>().Geschlecht == 10 ||
                            Spieler.transform.GetComponent<movementplayer>().Geschlecht == 11 ||
                            Spieler.transform.GetComponent<movementplayer>().Geschlecht == 16 ||
                            Spieler.transform.GetComponent<movementplayer>().Geschlecht == 17 ||
                            Spieler.transform.GetComponent<movementplayer>().Geschlecht == 18 ||
                            Spieler.transform.GetComponent<movementplayer>().Geschlecht == 19)
                        {
                            // On the frame the clip is swapped, it is only assigned; playback
                            // starts on a following frame through the else branch.
                            if (AudioL.clip != HeartBeatANDHeavyBreathing_F)
                            {
                                AudioL.clip = HeartBeatANDHeavyBreathing_F;
                            }
                            else
                            {
                                // A dead player silences the heartbeat even while the hunt goes
                                // on.
                                if (Spieler.transform.GetComponent<Spieler>().gestorben == false)
                                {
                                    if (!AudioL.isPlaying)
                                    {
                                        AudioL.Play();
                                    }
                                }
                                else
                                {
                                    if (AudioL.isPlaying)
                                    {
                                        AudioL.Stop();
                                    }
                                }
                            }
                        }
                        if (Spieler.transform.GetComponent<movementplayer>().Geschlecht == 4 ||
                            Spieler.transform.GetComponent<movementplayer>().Geschlecht == 5 ||
                            Spieler.transform.GetComponent<movementplayer>().Geschlecht == 6 ||
                            Spieler.transform.GetComponent<movementplayer>().Geschlecht == 7 ||
                            Spieler.transform.GetComponent<movementplayer>().Geschlecht == 12 ||
                            Spieler.transform.GetComponent<movementplayer>().Geschlecht == 13 ||
                            Spieler.transform.GetComponent<movementplayer>().Geschlecht == 14 ||
                            Spieler.transform.GetComponent<movementplayer>().Geschlecht == 15 ||
                            Spieler.transform.GetComponent<movementplayer>().Geschlecht == 20 ||
                            Spieler.transform.GetComponent<movementplayer>().Geschlecht == 21 ||
                            Spieler.transform.GetComponent<movementplayer>().Geschlecht == 22 ||
                            Spieler.transform.GetComponent<movementplayer>().Geschlecht == 23)
                        {
                            if (AudioL.clip != HeartBeatANDHeavyBreathing)
                            {
                                AudioL.clip = HeartBeatANDHeavyBreathing;
                            }
                            else
                            {
                                if (Spieler.transform.GetComponent<Spieler>().gestorben == false)
                                {
                                    if (!AudioL.isPlaying)
                                    {
                                        AudioL.Play();
                                    }
                                }
                                else
                                {
                                    if (AudioL.isPlaying)
                                    {
                                        AudioL.Stop();
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // The hunt is over, so the heartbeat stops; this also stops anything else
                        // AudioL is playing through Play.
                        if (AudioL.isPlaying)
                        {
                            AudioL.Stop();
                        }
                    }
                }
            }
            else
            {
                if (AudioL.isPlaying)
                {
                    AudioL.Stop();
                }
            }
        }
        else
        {
            if (AudioL.isPlaying)
            {
                AudioL.Stop();
            }
        }
    }

    /// <summary>
    /// Public entry point for damage; the coroutine runs on this component.
    /// </summary>
    public void TakeDMG()
    {
        StartCoroutine(SchadenKamera());
    }

    /// <summary>
    /// If a hit is already in progress, only the trailing one-second wait runs, so a successful hit
    /// keeps the coroutine alive for about two seconds.
    /// </summary>
    public IEnumerator SchadenKamera()
    {
        if (SchadenInProgress == false)
        {
            SchadenInProgress = true;

            Schaden.gameObject.SetActive(true);
            SchadenWeightBlenden = true;
            SchadenWeightBlendenZunahme = true;
            // KameraParent must have an Animator with a "hit" trigger parameter.
            KameraParent.transform.GetComponent<Animator>().SetTrigger("hit");
            
            

            if (Spieler.transform.GetComponent<movementplayer>().Geschlecht == 0 ||
                             Spieler.transform.GetComponent<movementplayer>().Geschlecht == 1 ||
                             Spieler.transform.GetComponent<movementplayer>().Geschlecht == 2 ||
                             Spieler.transform.GetComponent<movementplayer>().Geschlecht == 3 ||
                             Spieler.transform.GetComponent<movementplayer>().Geschlecht == 8 ||
                             Spieler.transform.GetComponent<movementplayer>().Geschlecht == 9 ||
                             Spieler.transform.GetComponent<movementplayer>().Geschlecht == 10 ||
                             Spieler.transform.GetComponent<movementplayer>().Geschlecht == 11 ||
                             Spieler.transform.GetComponent<movementplayer>().Geschlecht == 16 ||
                             Spieler.transform.GetComponent<movementplayer>().Geschlecht == 17 ||
                             Spieler.transform.GetComponent<movementplayer>().Geschlecht == 18 ||
                             Spieler.transform.GetComponent<movementplayer>().Geschlecht == 19)
            {
                   // Random.Range with integers excludes the upper bound, so the index is always
                   // between 0 and Count - 1.
                   int zufall = Random.Range(0, Treffer_F.Count);
                   AudioL.PlayOneShot(Treffer_F[zufall]);
            }
            if (Spieler.transform.GetComponent<movementplayer>().Geschlecht == 4 ||
                             Spieler.transform.GetComponent<movementplayer>().Geschlecht == 5 ||
                             Spieler.transform.GetComponent<movementplayer>().Geschlecht == 6 ||
                             Spieler.transform.GetComponent<movementplayer>().Geschlecht == 7 ||
                             Spieler.transform.GetComponent<movementplayer>().Geschlecht == 12 ||
                             Spieler.transform.GetComponent<movementplayer>().Geschlecht == 13 ||
                             Spieler.transform.GetComponent<movementplayer>().Geschlecht == 14 ||
                             Spieler.transform.GetComponent<movementplayer>().Geschlecht == 15 ||
                             Spieler.transform.GetComponent<movementplayer>().Geschlecht == 20 ||
                             Spieler.transform.GetComponent<movementplayer>().Geschlecht == 21 ||
                             Spieler.transform.GetComponent<movementplayer>().Geschlecht == 22 ||
                             Spieler.transform.GetComponent<movementplayer>().Geschlecht == 23)
            {
                    int zufall = Random.Range(0, Treffer.Count);
                    AudioL.PlayOneShot(Treffer[zufall]);
                
            }
            

            // Holds the lock for one second so hits close together do not restart the flash and
            // sound.
            yield return new WaitForSeconds(1);
            SchadenInProgress = false;
        }
        yield return new WaitForSeconds(1);
    }
}
