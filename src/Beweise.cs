/*
 * Shows or hides ten evidence controls in a book according to the open page. Each frame, Update
 * reads currentPage from the Demo component, and on a change it calls UpdatePage with whether the
 * page moved forward. On the evidence page, UpdatePageDelayed shows the controls after
 * DauerBisEinblenden seconds on a forward turn and at once on a backward turn. On any other page
 * the controls are hidden. Every path also copies the ghost-type text onto the page label.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Beweise : MonoBehaviour
{
    public GameObject SeiteBeweise;

    /// <summary>
    /// Seconds to wait before the controls appear after turning forward onto the evidence page.
    /// </summary>
    public float DauerBisEinblenden;

    public GameObject EMF;
    public GameObject EMF5;
    public GameObject Temperatur;
    public GameObject Minusgrade;
    public GameObject BMelder;
    public GameObject Ghostbox;
    public GameObject FingerPrint;
    public GameObject Orb;
    public GameObject TextBereich;
    public GameObject Geisttyp;
    public GameObject AuswahlAufSeite;
    public string AuswahlAufSeiteString;

    public int AktuelleSeite;
    public int AlteSeite;
    public GameObject BuchSeite;
    public int BeweiseSeite;

    void Update()
    {
        AktuelleSeite = BuchSeite.transform.GetComponent<Demo>().currentPage;

        // AlteSeite starts at 0, so a first page other than 0 counts as a forward turn.
        if(AlteSeite != AktuelleSeite)
        {
            if(AlteSeite < AktuelleSeite)
            {
                UpdatePage(true);
            }
            else
            {
                UpdatePage(false);
            }
            AlteSeite = AktuelleSeite;
        }
        // Fallback for pages after the evidence page: if any control is still visible, all of them
        // are hidden again. Pages before the evidence page rely on UpdatePage alone.
        if(AktuelleSeite > BeweiseSeite)
        {
            if(EMF.activeSelf == true || EMF5.activeSelf == true || Temperatur.activeSelf == true || Minusgrade.activeSelf == true || BMelder.activeSelf == true || Ghostbox.activeSelf == true || FingerPrint.activeSelf == true || Orb.activeSelf == true || TextBereich.activeSelf == true || Geisttyp.activeSelf == true)
            {
                UpdatePage(false);
            }
        }
    }

    public void GeistAufSeiteAnpassen()
    {
        // Copies the text of Geisttyp's second child onto the page label, the same copy that every
        // page update makes.
        AuswahlAufSeiteString = Geisttyp.transform.GetChild(1).transform.GetComponent<Text>().text;
        AuswahlAufSeite.transform.GetComponent<Text>().text = AuswahlAufSeiteString;
    }

    public void UpdatePage(bool Bool)
    {
        AuswahlAufSeiteString = Geisttyp.transform.GetChild(1).transform.GetComponent<Text>().text;
        AuswahlAufSeite.transform.GetComponent<Text>().text = AuswahlAufSeiteString;

        if (AktuelleSeite == BeweiseSeite)
        {
            // Only the evidence page goes through the coroutine; the direction flag decides
            // whether the controls appear after the delay or at once.
            StartCoroutine(UpdatePageDelayed(Bool));
        }
        else
        {
            // On other pages the controls are hidden at once, without a delay.
            EMF.SetActive(false);
            EMF5.SetActive(false);
            Temperatur.SetActive(false);
            Minusgrade.SetActive(false);
            BMelder.SetActive(false);
            Ghostbox.SetActive(false);
            FingerPrint.SetActive(false);
            Orb.SetActive(false);
            TextBereich.SetActive(false);
            Geisttyp.SetActive(false);
        }
    }

    public IEnumerator UpdatePageDelayed(bool Bool)
    {
        AuswahlAufSeiteString = Geisttyp.transform.GetChild(1).transform.GetComponent<Text>().text;
        AuswahlAufSeite.transform.GetComponent<Text>().text = AuswahlAufSeiteString;

        if (Bool)
        {
            // The page is checked before and again after the wait, so a page turn during the delay
            // does not show the controls on the wrong page.
            if (AktuelleSeite == BeweiseSeite)
            {
                AuswahlAufSeiteString = Geisttyp.transform.GetChild(1).transform.GetComponent<Text>().text;
                AuswahlAufSeite.transform.GetComponent<Text>().text = AuswahlAufSeiteString;

                yield return new WaitForSeconds(DauerBisEinblenden);
                if (AktuelleSeite != BeweiseSeite) yield break;
                EMF.SetActive(true);
                EMF5.SetActive(true);
                Temperatur.SetActive(true);
                Minusgrade.SetActive(true);
                Ghostbox.SetActive(true);
                FingerPrint.SetActive(true);
                Orb.SetActive(true);
                BMelder.SetActive(true);
                TextBereich.SetActive(true);
                Geisttyp.SetActive(true);
            }
            else
            {
                yield return new WaitForSeconds(DauerBisEinblenden);
                EMF.SetActive(false);
                EMF5.SetActive(false);
                Temperatur.SetActive(false);
                Minusgrade.SetActive(false);
                BMelder.SetActive(false);
                Ghostbox.SetActive(false);
                FingerPrint.SetActive(false);
                Orb.SetActive(false);
                TextBereich.SetActive(false);
                Geisttyp.SetActive(false);
            }
        }
        else
        {
            // A backward turn has no wait before this point, so the controls change in the same
            // frame the coroutine starts.
            if (AktuelleSeite == BeweiseSeite)
            {
                AuswahlAufSeiteString = Geisttyp.transform.GetChild(1).transform.GetComponent<Text>().text;
                AuswahlAufSeite.transform.GetComponent<Text>().text = AuswahlAufSeiteString;

                EMF.SetActive(true);
                EMF5.SetActive(true);
                Temperatur.SetActive(true);
                Minusgrade.SetActive(true);
                Ghostbox.SetActive(true);
                FingerPrint.SetActive(true);
                Orb.SetActive(true);
                BMelder.SetActive(true);
                TextBereich.SetActive(true);
                Geisttyp.SetActive(true);
            }
            else
            {
                EMF.SetActive(false);
                EMF5.SetActive(false);
                Temperatur.SetActive(false);
                Minusgrade.SetActive(false);
                BMelder.SetActive(false);
                Ghostbox.SetActive(false);
                FingerPrint.SetActive(false);
                Orb.SetActive(false);
                TextBereich.SetActive(false);
                Geisttyp.SetActive(false);
            }
        }
        // In the backward path this is the only yield, so the coroutine simply ends one frame
        // later.
        yield return new WaitForEndOfFrame();
    }
}
