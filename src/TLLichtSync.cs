/*
 * Drives one flashlight Light on the player from switch flags on the player's SteuerungInventar,
 * with the GameObject's name choosing the switch: "TLLicht" follows TL_AN, "TLLichtUV" follows
 * TL_AN_UV and "TLLichtLinks" follows TL_InHand_Links. Each frame Update checks whether a
 * flashlight is held. Normally the light mirrors its switch, but while TL_Verboten is set, Update
 * instead starts NeuLichtFlackern cycles one at a time, guarded by LichtFlackernGestartet. When no
 * flashlight is held, the light is turned off and a running cycle is stopped.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TLLichtSync : MonoBehaviour
{

    /// <summary>
    /// Must carry a SteuerungInventar, which every method here looks up again on each access.
    /// </summary>
    public GameObject Spieler;
    public bool LichtIstAn;
    /// <summary>
    /// True from the start of a Lichtflackern cycle until it ends.
    /// </summary>
    public bool Lichtflackert;
    /// <summary>
    /// Set by Update when it starts a NeuLichtFlackern cycle and cleared by that cycle or by Update
    /// when the switch goes off. While it is true, Update starts no new cycle.
    /// </summary>
    public bool LichtFlackernGestartet;

    // Start is called before the first frame update
    void Start()
    {


    }


    /// <summary>
    /// Self-repeating flicker. The light comes on if its switch is on, stays on for a wait, goes
    /// off, and after a second wait a fresh copy of this coroutine starts while TL_Verboten is
    /// false. That restart uses the method-call overload, so Update's
    /// StopCoroutine("NeuLichtFlackern") does not end it.
    /// </summary>
    public IEnumerator Lichtflackern()
    {
        Lichtflackert = true;

        if (Spieler.transform.GetComponent<SteuerungInventar>().InHand_TL || Spieler.transform.GetComponent<SteuerungInventar>().TL_InHand_Links)
        {
            

            // A name other than the three known ones matches neither inner test and leaves the
            // light untouched.
            if (gameObject.name != "TLLichtLinks")
            {
                if (gameObject.name == "TLLicht")
                {
                    LichtIstAn = Spieler.transform.GetComponent<SteuerungInventar>().TL_AN;
                    if (LichtIstAn)
                    {
                        GetComponent<Light>().enabled = true;
                    }
                }
                if (gameObject.name == "TLLichtUV")
                {
                    LichtIstAn = Spieler.transform.GetComponent<SteuerungInventar>().TL_AN_UV;
                    if (LichtIstAn)
                    {
                        GetComponent<Light>().enabled = true;
                    }
                }
            }
            else
            {
                LichtIstAn = Spieler.transform.GetComponent<SteuerungInventar>().TL_InHand_Links;
                if (LichtIstAn)
                {
                    GetComponent<Light>().enabled = true;
                }
            }

            // The int overload excludes its maximum, so Random.Range(1, 2) always returns 1 and
            // this wait is one second.
            float WaitForSeconds = Random.Range(1,2);
            yield return new WaitForSeconds(WaitForSeconds);

            if (GetComponent<Light>().enabled)
            {
                GetComponent<Light>().enabled = false;
            }

            // Int overload again: a whole 1, 2 or 3 seconds.
            float WaitForSeconds2 = Random.Range(1, 4);
            yield return new WaitForSeconds(WaitForSeconds2);


            Lichtflackert = false;

            if (!Spieler.transform.GetComponent<SteuerungInventar>().TL_Verboten)
            {
                // The next cycle runs as a new coroutine, and this one ends right after starting
                // it.
                StartCoroutine(Lichtflackern());
            }

        }
        else
        {
            // With no flashlight held, the cycle ends at once and the light is left as it is.
            Lichtflackert = false;
        }


    }

    /// <summary>
    /// One flicker cycle. The light follows its switch, goes off after 1 to 2 s, and after another
    /// 1 to 2 s LichtFlackernGestartet is cleared so Update can start the next cycle.
    /// </summary>
    public IEnumerator NeuLichtFlackern()
    {

        // First phase: the light comes on if its switch is on. If the switch is off, the light
        // goes out and the flag is cleared here, but the coroutine still runs through both waits.
        if (gameObject.name == "TLLicht")
        {
            if (Spieler.transform.GetComponent<SteuerungInventar>().TL_AN)
            {
                GetComponent<Light>().enabled = true;
            }
            else
            {
                GetComponent<Light>().enabled = false;
                LichtFlackernGestartet = false;
            }
        }


        if (gameObject.name == "TLLichtUV")
        {
            if (Spieler.transform.GetComponent<SteuerungInventar>().TL_AN_UV)
            {
                GetComponent<Light>().enabled = true;
            }
            else
            {
                GetComponent<Light>().enabled = false;
                LichtFlackernGestartet = false;
            }
        }

        if (gameObject.name == "TLLichtLinks")
        {
            if (Spieler.transform.GetComponent<SteuerungInventar>().TL_InHand_Links)
            {
                GetComponent<Light>().enabled = true;
            }
            else
            {
                GetComponent<Light>().enabled = false;
                LichtFlackernGestartet = false;
            }
        }



        // The float overload, so this is 1 to 2 s.
        float WaitForSeconds = Random.Range(1f, 2f);
        yield return new WaitForSeconds(WaitForSeconds);

        // Second phase: the light goes out either way; only the switch-off branch also clears the
        // flag at this point.
        if (gameObject.name == "TLLicht")
        {
            if (Spieler.transform.GetComponent<SteuerungInventar>().TL_AN)
            {
                GetComponent<Light>().enabled = false;
            }
            else
            {
                GetComponent<Light>().enabled = false;
                LichtFlackernGestartet = false;
            }
        }

        if (gameObject.name == "TLLichtUV")
        {
            if (Spieler.transform.GetComponent<SteuerungInventar>().TL_AN_UV)
            {
                GetComponent<Light>().enabled = false;
            }
            else
            {
                GetComponent<Light>().enabled = false;
                LichtFlackernGestartet = false;
            }
        }

        if (gameObject.name == "TLLichtLinks")
        {
            if (Spieler.transform.GetComponent<SteuerungInventar>().TL_InHand_Links)
            {
                GetComponent<Light>().enabled = false;
            }
            else
            {
                GetComponent<Light>().enabled = false;
                LichtFlackernGestartet = false;
            }
        }



        float WaitForSeconds2 = Random.Range(1f, 2f);
        yield return new WaitForSeconds(WaitForSeconds2);


        // Clearing the flag lets the next Update start a new cycle, so cycles repeat back to back
        // while TL_Verboten and the switch stay on.
        LichtFlackernGestartet = false;

        yield return null;
    }



    // Update is called once per frame
    void Update()
    {
        // Either the right-hand flashlight (InHand_TL) or the left-hand one counts as held, the
        // same test Lichtflackern uses.
        if (Spieler.transform.GetComponent<SteuerungInventar>().InHand_TL || Spieler.transform.GetComponent<SteuerungInventar>().TL_InHand_Links)
        {
            // Normal mode: each frame the light is set straight from its switch.
            if (!Spieler.transform.GetComponent<SteuerungInventar>().TL_Verboten)
            {
                if (this.gameObject.name == "TLLicht")
                {
                    if (Spieler.transform.GetComponent<SteuerungInventar>().TL_AN)
                    {
                        this.GetComponent<Light>().enabled = true;
                    }
                    else
                    {
                        this.GetComponent<Light>().enabled = false;
                    }
                }

                if (this.gameObject.name == "TLLichtUV")
                {
                    if (Spieler.transform.GetComponent<SteuerungInventar>().TL_AN_UV)
                    {
                        this.GetComponent<Light>().enabled = true;
                    }
                    else
                    {
                        this.GetComponent<Light>().enabled = false;
                    }
                }

                if (this.gameObject.name == "TLLichtLinks")
                {
                    if (Spieler.transform.GetComponent<SteuerungInventar>().TL_InHand_Links)
                    {
                        this.GetComponent<Light>().enabled = true;
                    }
                    else
                    {
                        this.GetComponent<Light>().enabled = false;
                    }
                }
            }
            else
            {
                // Schwache TL
                if (this.gameObject.name == "TLLicht")
                {
                    if (Spieler.transform.GetComponent<SteuerungInventar>().TL_AN)
                    {
                        if (!LichtFlackernGestartet)
                        {
                            LichtFlackernGestartet = true;
                            // Started by string name so that the StopCoroutine calls with the same
                            // name can stop it; the string overload and the method-call overload
                            // do not stop each other's coroutines.
                            StartCoroutine("NeuLichtFlackern");

                        }
                    }
                    else
                    {
                        // Switch off: the light goes out at once, and a running cycle is stopped
                        // with its flag cleared so that a later switch-on starts a fresh cycle.
                        this.GetComponent<Light>().enabled = false;
                        if (LichtFlackernGestartet)
                        {
                            LichtFlackernGestartet = false;
                            StopCoroutine("NeuLichtFlackern");
                            this.GetComponent<Light>().enabled = false;

                        }
                    }
                }

                if (this.gameObject.name == "TLLichtUV")
                {
                    if (Spieler.transform.GetComponent<SteuerungInventar>().TL_AN_UV)
                    {
                        if (!LichtFlackernGestartet)
                        {
                            LichtFlackernGestartet = true;
                            StartCoroutine("NeuLichtFlackern");

                        }
                    }
                    else
                    {
                        this.GetComponent<Light>().enabled = false;
                        if (LichtFlackernGestartet)
                        {
                            LichtFlackernGestartet = false;
                            StopCoroutine("NeuLichtFlackern");
                            this.GetComponent<Light>().enabled = false;
                        }
                    }
                }

                if (this.gameObject.name == "TLLichtLinks")
                {
                    if (Spieler.transform.GetComponent<SteuerungInventar>().TL_InHand_Links)
                    {
                        if (!LichtFlackernGestartet)
                        {
                            LichtFlackernGestartet = true;
                            StartCoroutine("NeuLichtFlackern");

                        }
                    }
                    else
                    {
                        this.GetComponent<Light>().enabled = false;
                        if (LichtFlackernGestartet)
                        {
                            LichtFlackernGestartet = false;
                            StopCoroutine("NeuLichtFlackern");
                            this.GetComponent<Light>().enabled = false;
                        }
                    }
                }



            }
        }
        else
        {

            // No flashlight held: the light is turned off. The cycle is stopped only if the light
            // was still on, so a cycle in its dark phase runs on and clears its flag itself.
            if (this.gameObject.name == "TLLicht")
            {
                if (this.GetComponent<Light>().enabled)
                {
                    this.GetComponent<Light>().enabled = false;
                    StopCoroutine("NeuLichtFlackern");
                }
                
            }

            if (this.gameObject.name == "TLLichtUV")
            {
                if (this.GetComponent<Light>().enabled)
                {
                    this.GetComponent<Light>().enabled = false;
                    StopCoroutine("NeuLichtFlackern");
                }

            }

            if (this.gameObject.name == "TLLichtLinks")
            {
                if (this.GetComponent<Light>().enabled)
                {
                    this.GetComponent<Light>().enabled = false;
                    StopCoroutine("NeuLichtFlackern");
                }

            }


        }

        
    }
}
