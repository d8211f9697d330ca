/*
 * Keeps a shared notebook for a Photon room. It holds a free-text note, a three-state mark for
 * each of eight evidence types, and a dropdown of the creatures that still fit those marks. Local
 * actions (the Toogle_ methods, Text_Senden, BeweiseSenden, OnDisable) only broadcast values
 * through the PhotonView. Every client, the sender included, applies them in the [PunRPC]
 * handlers, which store the mark, mirror it into a bool and into a Fortschritt object when one
 * exists, and rebuild the dropdown with UpdateGeisterNachBeweisen. LateUpdate turns each stored
 * mark into checkmark and Strich visibility every frame. Creature names come from a translation
 * pass (TranslateKreaturen, then CreateDropDownLoop) that reruns whenever the language code
 * changes, and because the object survives scene loads, Update clears counters and marks while a
 * main menu scene is active.
 */
using Photon.Voice.PUN;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Photon.Pun;

/// <summary>
/// Uses a PhotonView and a deepl_integration component on the same GameObject, a Dropdown on
/// AuswahlGeist, Text components on TextImBuchObj and the Namen_Zahl_Obj fields, and ButtonNameBuch
/// on every Namen_Anzahl_ and Name_ button object. Each is fetched with GetComponent at the moment
/// of use, so a missing component only shows up when that code path runs.
/// </summary>
public class BuchNotizen : MonoBehaviour
{
    /// <summary>
    /// Input field whose text Text_Senden and OnDisable broadcast, and which RPC_Notizen overwrites
    /// on every client.
    /// </summary>
    public InputField Notes;
    /// <summary>
    /// Last note text received through RPC_Notizen; it is copied into Notes right after being set.
    /// </summary>
    public string TextNotes;
    /// <summary>
    /// Fetched in Start from this GameObject; every broadcast in the class goes through it.
    /// </summary>
    public PhotonView PV;

    // Public Objects
    public GameObject Toggle_EMF;
    /// <summary>
    /// Each evidence type has a Toggle, a checkmark object and a Strich object; LateUpdate shows
    /// the checkmark only while the mark is 1 and the Strich only while it is 2.
    /// </summary>
    public GameObject EMF_Checkmark;
    public GameObject EMF_Strich;
    public GameObject Toggle_EMF5;
    public GameObject EMF5_Checkmark;
    public GameObject EMF5_Strich;
    public GameObject Toggle_Temp;
    public GameObject Temp_Checkmark;
    public GameObject Temp_Strich;
    public GameObject Toggle_Minus;
    public GameObject MinusGrade_Checkmark;
    public GameObject MinusGrade_Strich;
    public GameObject Toggle_BMelder;
    public GameObject BMelder_Checkmark;
    public GameObject BMelder_Strich;
    public GameObject Toggle_Ghostbox;
    public GameObject Ghostbox_Checkmark;
    public GameObject Ghostbox_Strich;
    public GameObject Toggle_Fingerprint;
    public GameObject Fingerprint_Checkmark;
    public GameObject Fingerprint_Strich;
    public GameObject Toggle_Orb;
    public GameObject Orb_Checkmark;
    public GameObject Orb_Strich;

    /// <summary>
    /// Mirrors of the INT_ marks, true when the matching mark is 1. The RPC handlers and LateUpdate
    /// both rewrite them from the marks, so writing a bool alone is undone on the next LateUpdate.
    /// UpdateGeisterNachBeweisen reads them as evidence marked present.
    /// </summary>
    public bool EMF;
    public bool EMF5;
    public bool Temp;
    public bool Minus;
    public bool BMelder;
    public bool Ghostbox;
    public bool Fingerprint;
    public bool Orb;

    /// <summary>
    /// Three-state mark per evidence type: 0 unmarked, 1 present (checkmark), 2 absent (Strich).
    /// The Toogle_ methods cycle them 0, 1, 2, 0, and these ints, not the bools, are what the RPCs
    /// carry.
    /// </summary>
    public int INT_EMF;
    public int INT_EMF5;
    public int INT_Temp;
    public int INT_Minus;
    public int INT_BMelder;
    public int INT_Ghostbox;
    public int INT_Fingerprint;
    public int INT_Orb;

    /// <summary>
    /// Plus buttons of five name counters. RPC_NamenAnzahlSenden routes received counts to them by
    /// a number from 1 to 5, and the menu reset in Update zeroes their Anzahl.
    /// </summary>
    public GameObject Namen_Anzahl_Plus_1;
    public GameObject Namen_Anzahl_Plus_2;
    public GameObject Namen_Anzahl_Plus_3;
    public GameObject Namen_Anzahl_Plus_4;
    public GameObject Namen_Anzahl_Plus_5;
   
    /// <summary>
    /// Minus buttons of the same five counters; in this class only the menu reset in Update touches
    /// them.
    /// </summary>
    public GameObject Namen_Anzahl_Minus_1;
    public GameObject Namen_Anzahl_Minus_2;
    public GameObject Namen_Anzahl_Minus_3;
    public GameObject Namen_Anzahl_Minus_4;
    public GameObject Namen_Anzahl_Minus_5;

    /// <summary>
    /// Text objects showing the five counters; a text other than "0" on any of them triggers the
    /// counter reset while a menu scene is active.
    /// </summary>
    public GameObject Namen_Zahl_Obj_1;
    public GameObject Namen_Zahl_Obj_2;
    public GameObject Namen_Zahl_Obj_3;
    public GameObject Namen_Zahl_Obj_4;
    public GameObject Namen_Zahl_Obj_5;
    
    /// <summary>
    /// Holds the Dropdown of creatures still in question. After each rebuild by
    /// UpdateGeisterNachBeweisen, index 0 is the not-selected entry and the rest follow in a fixed
    /// order, so a dropdown index is not the same number as a creature id in AlleKreaturen.
    /// </summary>
    public GameObject AuswahlGeist;
    /// <summary>
    /// Maps a translated name to a fixed creature id: 0 for not selected, then 1, 3, 5, 6 up to 32.
    /// The ids skip values, so they are not dropdown positions. BeweiseSenden and RPC_WähleGeist
    /// use this map to turn the chosen text into fortschritt.Spieler_Typ_Int.
    /// </summary>
    public Dictionary<string, int> AlleKreaturen = new Dictionary<string, int>();
    /// <summary>
    /// Reverse of AlleKreaturen, id to translated name, cleared and filled in the same step.
    /// </summary>
    public Dictionary<int, string> AlleKreaturen_String = new Dictionary<int, string>();
    /// <summary>
    /// Text of the chosen dropdown entry, not its index; set from the local dropdown or from the
    /// text received in RPC_WähleGeist.
    /// </summary>
    public string GewählterGeist;
    /// <summary>
    /// Object carrying the Beweise component, which RPC_WähleGeist tells to refresh after each
    /// choice arrives.
    /// </summary>
    public GameObject BeweiseObj;

    public bool ReagiertAufSalz;
    public bool ReagiertAufKreide;
    public bool SiehtKreide;
    public bool ReagiertAufKreuz;
    public bool SchaltetLichtAus;
    public bool SchaltetSicherungAus;
    public bool SchaltetTVan;
    public bool MitFlinteVerletzbar;
    public bool ReagiertAufWW;
    public bool MitMesserVerletzbar;
    public bool MitKatanaVerletzbar;
    public bool ReagiertAufWand_Blut;
    public bool ReagiertAufKlopf;
    public bool Schreit;
    public bool HautSpielerAn;
    public bool DeaktiviertTL;
    public bool ZerstoertLampen;
    

    /// <summary>
    /// Whether each creature still fits the marks. UpdateGeisterNachBeweisen sets a flag false when
    /// its creature fails the tests, UpdateGeisterOptionenFunktion sets it true when the creature
    /// is listed, and the menu reset sets all of them true.
    /// </summary>
    public bool KommtInFrage_Geist;
    public bool KommtInFrage_Dschinn;
    public bool KommtInFrage_Nonne;
    public bool KommtInFrage_Dämon;
    public bool KommtInFrage_Nachtmahr;
    public bool KommtInFrage_Poltergeist;
    public bool KommtInFrage_Wiedergänger;
    public bool KommtInFrage_Buruburu;
    public bool KommtInFrage_Shojo;
    public bool KommtInFrage_YukiOnna;
    public bool KommtInFrage_Banshee;
    public bool KommtInFrage_Domowoj;
    public bool KommtInFrage_BabaYaga;
    public bool KommtInFrage_Drak;
    public bool KommtInFrage_Phantom;
    public bool KommtInFrage_Formwandler;
    public bool KommtInFrage_Arachne;
    public bool KommtInFrage_Ghul;

    /// <summary>
    /// Checked by the menu reset in Update; any nonzero value zeroes these fields and the Anzahl
    /// and ZahlText of all ten Name_ buttons.
    /// </summary>
    public int Name_1;
    public int Name_2;
    public int Name_3;
    public int Name_4;
    public int Name_5;

    /// <summary>
    /// Each carries a ButtonNameBuch whose Anzahl and ZahlText text the menu reset sets to 0.
    /// </summary>
    public GameObject Name_1_Plus;
    public GameObject Name_1_Minus;
    public GameObject Name_2_Plus;
    public GameObject Name_2_Minus;
    public GameObject Name_3_Plus;
    public GameObject Name_3_Minus;
    public GameObject Name_4_Plus;
    public GameObject Name_4_Minus;
    public GameObject Name_5_Plus;
    public GameObject Name_5_Minus;

    /// <summary>
    /// Found by the name "Spracheinstellungen" in Update and then cached; its SprachKürzel is
    /// compared with Sprache every frame.
    /// </summary>
    public GameObject SprachObj;
    /// <summary>
    /// Language code last seen; a different code on the settings object restarts the translation
    /// pass.
    /// </summary>
    public string Sprache;
    public string Sprache_Buffer;

    /// <summary>
    /// Source texts handed to deepl_integration by TranslateKreaturen, each paired there with the
    /// creature id that CreateDropDownLoop also uses for it.
    /// </summary>
    public string OR_not_selected;
    public string OR_String_Geist;
    public string OR_String_Dschinn;
    public string OR_String_Nonne;
    public string OR_String_Dämon;
    public string OR_String_Nachtmahr;
    public string OR_String_Poltergeist;
    public string OR_String_Wiedergänger;
    public string OR_String_Shojo;
    public string OR_String_YukiOnna;
    public string OR_String_Banshee;
    public string OR_String_Buruburu;
    public string OR_String_Domowoj;
    public string OR_String_BabaYaga;
    public string OR_String_Drak;
    public string OR_String_Phantom;
    public string OR_String_Formwandler;
    public string OR_String_Arachne;
    public string OR_String_Ghul;
   
    /// <summary>
    /// Translated names used as dropdown option texts and as dictionary keys. When
    /// CreateDropDownLoop builds the maps they must be distinct and non-null, since Dictionary.Add
    /// throws on a null or duplicate key and the coroutine would stop before the rebuild.
    /// </summary>
    public string TR_not_selected;
    public string TR_String_Geist;
    public string TR_String_Dschinn;
    public string TR_String_Nonne;
    public string TR_String_Dämon;
    public string TR_String_Nachtmahr;
    public string TR_String_Poltergeist;
    public string TR_String_Wiedergänger;
    public string TR_String_Shojo;
    public string TR_String_YukiOnna;
    public string TR_String_Banshee;
    public string TR_String_Buruburu;
    public string TR_String_Domowoj;
    public string TR_String_BabaYaga;
    public string TR_String_Drak;
    public string TR_String_Phantom;
    public string TR_String_Formwandler;
    public string TR_String_Arachne;
    public string TR_String_Ghul;

   

    /// <summary>
    /// Polled by CreateDropDownLoop. The maps are built once it reaches 19 (18 creatures plus the
    /// not-selected text), and it is then set back to 0 so the next language change counts from
    /// zero.
    /// </summary>
    public int TranslationCount;

    /// <summary>
    /// Text object whose overflow modes Start and TextForceWrap set.
    /// </summary>
    public GameObject TextImBuchObj;

    

    /// <summary>
    /// Starts one translation coroutine per source text, one per frame, with the same ids that
    /// CreateDropDownLoop later pairs with the TR_ strings (for example Dschinn 3, Ghul 32). It
    /// does not wait for any translation to finish. Completion is seen only through
    /// TranslationCount in the polling loop started at the end, and each call of this method starts
    /// its own polling loop.
    /// </summary>
    public IEnumerator TranslateKreaturen()
    {
        // The not-selected text uses id 0, matching the key CreateDropDownLoop gives
        // TR_not_selected.
        StartCoroutine(transform.GetComponent<deepl_integration>().TranslateStringCreature(OR_not_selected, 0));
        yield return new WaitForEndOfFrame();
        StartCoroutine(transform.GetComponent<deepl_integration>().TranslateStringCreature(OR_String_Geist, 1));
        yield return new WaitForEndOfFrame();
        StartCoroutine(transform.GetComponent<deepl_integration>().TranslateStringCreature(OR_String_Dschinn, 3));
        yield return new WaitForEndOfFrame();
        StartCoroutine(transform.GetComponent<deepl_integration>().TranslateStringCreature(OR_String_Nonne, 5));
        yield return new WaitForEndOfFrame();
        StartCoroutine(transform.GetComponent<deepl_integration>().TranslateStringCreature(OR_String_Dämon, 6));
        yield return new WaitForEndOfFrame();
        StartCoroutine(transform.GetComponent<deepl_integration>().TranslateStringCreature(OR_String_Nachtmahr, 8));
        yield return new WaitForEndOfFrame();
        StartCoroutine(transform.GetComponent<deepl_integration>().TranslateStringCreature(OR_String_Poltergeist, 9));
        yield return new WaitForEndOfFrame();
        StartCoroutine(transform.GetComponent<deepl_integration>().TranslateStringCreature(OR_String_Wiedergänger, 11));
        yield return new WaitForEndOfFrame();
        StartCoroutine(transform.GetComponent<deepl_integration>().TranslateStringCreature(OR_String_Shojo, 13));
        yield return new WaitForEndOfFrame();
        StartCoroutine(transform.GetComponent<deepl_integration>().TranslateStringCreature(OR_String_YukiOnna, 14));
        yield return new WaitForEndOfFrame();
        StartCoroutine(transform.GetComponent<deepl_integration>().TranslateStringCreature(OR_String_Banshee, 15));
        yield return new WaitForEndOfFrame();
        StartCoroutine(transform.GetComponent<deepl_integration>().TranslateStringCreature(OR_String_Buruburu, 17));
        yield return new WaitForEndOfFrame();
        StartCoroutine(transform.GetComponent<deepl_integration>().TranslateStringCreature(OR_String_Domowoj, 20));
        yield return new WaitForEndOfFrame();
        StartCoroutine(transform.GetComponent<deepl_integration>().TranslateStringCreature(OR_String_BabaYaga, 22));
        yield return new WaitForEndOfFrame();
        StartCoroutine(transform.GetComponent<deepl_integration>().TranslateStringCreature(OR_String_Drak, 24));
        yield return new WaitForEndOfFrame();
        StartCoroutine(transform.GetComponent<deepl_integration>().TranslateStringCreature(OR_String_Phantom, 26));
        yield return new WaitForEndOfFrame();
        StartCoroutine(transform.GetComponent<deepl_integration>().TranslateStringCreature(OR_String_Formwandler, 28));
        yield return new WaitForEndOfFrame();
        StartCoroutine(transform.GetComponent<deepl_integration>().TranslateStringCreature(OR_String_Arachne, 30));
        yield return new WaitForEndOfFrame();
        StartCoroutine(transform.GetComponent<deepl_integration>().TranslateStringCreature(OR_String_Ghul, 32));
        yield return new WaitForEndOfFrame();

        // Polling starts only after all 19 requests have been started.
        StartCoroutine(CreateDropDownLoop());
	}

    /// <summary>
    /// Rechecks once per frame until TranslationCount reaches 19 (the "not selected" entry and 18
    /// creatures), and restarts itself until then.
    /// If the translations never complete, it keeps polling for as long as the object lives.
    /// </summary>
    public IEnumerator CreateDropDownLoop()
    {
        yield return new WaitForEndOfFrame();
        // 19 equals the number of TranslateStringCreature calls above; adding a creature means
        // raising this threshold and adding its entries to both maps with the same id.
        if (TranslationCount >= 19)
        {
            // Reset before building so the next translation pass starts its count from zero.
            TranslationCount = 0;
            // Both maps are cleared and refilled together so that each stays the exact inverse of
            // the other.
            AlleKreaturen.Clear();
            AlleKreaturen_String.Clear();
            AlleKreaturen.Add(TR_not_selected, 0);
            AlleKreaturen.Add(TR_String_Geist, 1);
            AlleKreaturen.Add(TR_String_Dschinn, 3);
            AlleKreaturen.Add(TR_String_Nonne, 5);
            AlleKreaturen.Add(TR_String_Dämon, 6);
            AlleKreaturen.Add(TR_String_Nachtmahr, 8);
            AlleKreaturen.Add(TR_String_Poltergeist, 9);
            AlleKreaturen.Add(TR_String_Wiedergänger, 11);
            AlleKreaturen.Add(TR_String_Shojo, 13);
            AlleKreaturen.Add(TR_String_YukiOnna, 14);
            AlleKreaturen.Add(TR_String_Banshee, 15);
            AlleKreaturen.Add(TR_String_Buruburu, 17);
            AlleKreaturen.Add(TR_String_Domowoj, 20);
            AlleKreaturen.Add(TR_String_BabaYaga, 22);
            AlleKreaturen.Add(TR_String_Drak, 24);
            AlleKreaturen.Add(TR_String_Phantom, 26);
            AlleKreaturen.Add(TR_String_Formwandler, 28);
            AlleKreaturen.Add(TR_String_Arachne, 30);
            AlleKreaturen.Add(TR_String_Ghul, 32);
            AlleKreaturen_String.Add(0, TR_not_selected);
            AlleKreaturen_String.Add(1, TR_String_Geist);
            AlleKreaturen_String.Add(3, TR_String_Dschinn);
            AlleKreaturen_String.Add(5, TR_String_Nonne);
            AlleKreaturen_String.Add(6, TR_String_Dämon);
            AlleKreaturen_String.Add(8, TR_String_Nachtmahr);
            AlleKreaturen_String.Add(9, TR_String_Poltergeist);
            AlleKreaturen_String.Add(11, TR_String_Wiedergänger);
            AlleKreaturen_String.Add(13, TR_String_Shojo);
            AlleKreaturen_String.Add(14, TR_String_YukiOnna);
            AlleKreaturen_String.Add(15, TR_String_Banshee);
            AlleKreaturen_String.Add(17, TR_String_Buruburu);
            AlleKreaturen_String.Add(20, TR_String_Domowoj);
            AlleKreaturen_String.Add(22, TR_String_BabaYaga);
            AlleKreaturen_String.Add(24, TR_String_Drak);
            AlleKreaturen_String.Add(26, TR_String_Phantom);
            AlleKreaturen_String.Add(28, TR_String_Formwandler);
            AlleKreaturen_String.Add(30, TR_String_Arachne);
            AlleKreaturen_String.Add(32, TR_String_Ghul);
            // Rebuilds the dropdown with the new names and the current marks.
            UpdateGeisterNachBeweisen();
        }
        else
        {
            
            StartCoroutine(CreateDropDownLoop());
        }
	} 
    void Start()
    {
        // The object persists across scene loads, which is why Update resets its state whenever a
        // main menu scene is active.
        DontDestroyOnLoad(gameObject);
        PV = GetComponent<PhotonView>();
        StartCoroutine(StartNachPhotonConnection());
        // The same two settings are applied again by TextForceWrap.
        TextImBuchObj.transform.GetComponent<Text>().horizontalOverflow = HorizontalWrapMode.Wrap;
        TextImBuchObj.transform.GetComponent<Text>().verticalOverflow = VerticalWrapMode.Truncate;
    }

    /// <summary>
    /// Delayed setup driven by fixed waits of 3, 1 and 2 seconds rather than by any connection
    /// callback. The first SetzeGewähltenGeist broadcasts whatever the dropdown holds at that
    /// point. The options are then emptied and translation starts, and two seconds later the
    /// dropdown is rebuilt from the current marks whether or not translation has finished, so that
    /// rebuild may still use the previous TR_ values.
    /// </summary>
    public IEnumerator StartNachPhotonConnection()
    {
        yield return new WaitForSeconds(3f);
        // SetzeGewähltenGeist indexes the options by the current value, so the dropdown needs at
        // least one option here.
        SetzeGewähltenGeist();
        yield return new WaitForSeconds(1f);
        // From this clear until the rebuild below, the dropdown has no options, so a
        // SetzeGewähltenGeist call in that window would index an empty list.
        AuswahlGeist.transform.GetComponent<Dropdown>().options.Clear();
        // TranslateKreaturen is not awaited; CreateDropDownLoop performs its own rebuild later,
        // once the translations have been counted.
        StartCoroutine(TranslateKreaturen()); 
        yield return new WaitForSeconds(2f);
        UpdateGeisterNachBeweisen();
    }

    public void Update()
    {
        // Update language
        if (SprachObj == null)
        {
            // GameObject.Find only returns active objects and is retried every frame until one
            // named Spracheinstellungen exists.
            SprachObj = GameObject.Find("Spracheinstellungen");
        }
        else if (Sprache != SprachObj.transform.GetComponent<spracheinstellungen>().SprachKürzel)
        {
            Sprache = SprachObj.transform.GetComponent<spracheinstellungen>().SprachKürzel;
            // Restarts the whole translation pass, which ends in a dropdown rebuild.
            StartCoroutine(TranslateKreaturen());
        }

        // Reset Values
        if (SceneManager.GetActiveScene().name == "MainMenu" || SceneManager.GetActiveScene().name == "MainMenuAfterStart" )
        {
            // These checks run every frame while a main menu scene is active, but each block only
            // writes while something is still nonzero, so the reset takes effect once after
            // returning to the menu. Counter texts are compared as strings with "0", so any other
            // text, an empty one included, resets all five texts and the ten buttons' Anzahl.
            if (Namen_Zahl_Obj_1.transform.GetComponent<Text>().text != "0" || Namen_Zahl_Obj_2.transform.GetComponent<Text>().text != "0" ||
                Namen_Zahl_Obj_3.transform.GetComponent<Text>().text != "0" || Namen_Zahl_Obj_4.transform.GetComponent<Text>().text != "0" ||
                Namen_Zahl_Obj_5.transform.GetComponent<Text>().text != "0")
            {

                Namen_Zahl_Obj_1.transform.GetComponent<Text>().text = "0";
                Namen_Zahl_Obj_2.transform.GetComponent<Text>().text = "0";
                Namen_Zahl_Obj_3.transform.GetComponent<Text>().text = "0";
                Namen_Zahl_Obj_4.transform.GetComponent<Text>().text = "0";
                Namen_Zahl_Obj_5.transform.GetComponent<Text>().text = "0";
                Namen_Anzahl_Plus_1.transform.GetComponent<ButtonNameBuch>().Anzahl = 0;
                Namen_Anzahl_Plus_2.transform.GetComponent<ButtonNameBuch>().Anzahl = 0;
                Namen_Anzahl_Plus_3.transform.GetComponent<ButtonNameBuch>().Anzahl = 0;
                Namen_Anzahl_Plus_4.transform.GetComponent<ButtonNameBuch>().Anzahl = 0;
                Namen_Anzahl_Plus_5.transform.GetComponent<ButtonNameBuch>().Anzahl = 0;
                Namen_Anzahl_Minus_1.transform.GetComponent<ButtonNameBuch>().Anzahl = 0;
                Namen_Anzahl_Minus_2.transform.GetComponent<ButtonNameBuch>().Anzahl = 0;
                Namen_Anzahl_Minus_3.transform.GetComponent<ButtonNameBuch>().Anzahl = 0;
                Namen_Anzahl_Minus_4.transform.GetComponent<ButtonNameBuch>().Anzahl = 0;
                Namen_Anzahl_Minus_5.transform.GetComponent<ButtonNameBuch>().Anzahl = 0;
            }

            // Clears all marks and mirrors and makes every creature possible again. This is local
            // only: nothing is broadcast and UpdateGeisterNachBeweisen is not called, so the
            // dropdown keeps its last options until the next rebuild. The LateUpdate of this frame
            // then hides the checkmarks and Strich objects.
            if (EMF || EMF5 || Temp || Minus || BMelder || Ghostbox || Fingerprint || Orb
                 || INT_EMF != 0 || INT_EMF5 != 0 || INT_Temp != 0 || INT_Minus != 0
                 || INT_BMelder != 0 || INT_Ghostbox != 0 || INT_Fingerprint != 0 || INT_Orb != 0)
            {
                EMF = false;
                EMF5 = false;
                Temp = false;
                Minus = false;
                BMelder = false;
                Ghostbox = false;
                Fingerprint = false;
                Orb = false;

                INT_EMF = 0;
                INT_EMF5 = 0;
                INT_Temp = 0;
                INT_Minus = 0;
                INT_BMelder = 0;
                INT_Ghostbox = 0;
                INT_Fingerprint = 0;
                INT_Orb = 0;

                KommtInFrage_Geist = true;
                KommtInFrage_Dschinn = true;
                KommtInFrage_Nonne = true;
                KommtInFrage_Dämon = true;
                KommtInFrage_Nachtmahr = true;
                KommtInFrage_Poltergeist = true;
                KommtInFrage_Wiedergänger = true;
                KommtInFrage_Buruburu = true;
                KommtInFrage_Shojo = true;
                KommtInFrage_YukiOnna = true;
                KommtInFrage_Banshee = true;
                KommtInFrage_Domowoj = true;
                KommtInFrage_BabaYaga = true;
                KommtInFrage_Drak = true;
                KommtInFrage_Phantom = true;
                KommtInFrage_Formwandler = true;
                KommtInFrage_Arachne = true;
                KommtInFrage_Ghul = true;
            }

            // Guarded by the Name_ fields but, besides zeroing them, also resets each button's
            // Anzahl and its ZahlText.
            if (Name_1 != 0 || Name_2 != 0 || Name_3 != 0 || Name_4 != 0 || Name_5 != 0)
            {
                Name_1_Plus.transform.GetComponent<ButtonNameBuch>().Anzahl = 0;
                Name_1_Plus.transform.GetComponent<ButtonNameBuch>().ZahlText.transform.GetComponent<Text>().text = "0";
                Name_1_Minus.transform.GetComponent<ButtonNameBuch>().Anzahl = 0;
                Name_1_Minus.transform.GetComponent<ButtonNameBuch>().ZahlText.transform.GetComponent<Text>().text = "0";
                Name_2_Plus.transform.GetComponent<ButtonNameBuch>().Anzahl = 0;
                Name_2_Plus.transform.GetComponent<ButtonNameBuch>().ZahlText.transform.GetComponent<Text>().text = "0";
                Name_2_Minus.transform.GetComponent<ButtonNameBuch>().Anzahl = 0;
                Name_2_Minus.transform.GetComponent<ButtonNameBuch>().ZahlText.transform.GetComponent<Text>().text = "0";
                Name_3_Plus.transform.GetComponent<ButtonNameBuch>().Anzahl = 0;
                Name_3_Plus.transform.GetComponent<ButtonNameBuch>().ZahlText.transform.GetComponent<Text>().text = "0";
                Name_3_Minus.transform.GetComponent<ButtonNameBuch>().Anzahl = 0;
                Name_3_Minus.transform.GetComponent<ButtonNameBuch>().ZahlText.transform.GetComponent<Text>().text = "0";
                Name_4_Plus.transform.GetComponent<ButtonNameBuch>().Anzahl = 0;
                Name_4_Plus.transform.GetComponent<ButtonNameBuch>().ZahlText.transform.GetComponent<Text>().text = "0";
                Name_4_Minus.transform.GetComponent<ButtonNameBuch>().Anzahl = 0;
                Name_4_Minus.transform.GetComponent<ButtonNameBuch>().ZahlText.transform.GetComponent<Text>().text = "0";
                Name_5_Plus.transform.GetComponent<ButtonNameBuch>().Anzahl = 0;
                Name_5_Plus.transform.GetComponent<ButtonNameBuch>().ZahlText.transform.GetComponent<Text>().text = "0";
                Name_5_Minus.transform.GetComponent<ButtonNameBuch>().Anzahl = 0;
                Name_5_Minus.transform.GetComponent<ButtonNameBuch>().ZahlText.transform.GetComponent<Text>().text = "0";

                Name_1 = 0;
                Name_2 = 0;
                Name_3 = 0;
                Name_4 = 0;
                Name_5 = 0;
            }
        }
    }

    /* Logische Beweisergänzungen */
    public void LateUpdate()
    {
        /* EMF IF Condition */
        if (INT_EMF == 1)
        {
            // For each evidence type the mark decides three things. A mark of 1 shows the
            // checkmark, sets the bool and hides the Strich. A mark of 2 hides the checkmark,
            // clears the bool and shows the Strich. Any other value hides both and clears the
            // bool. Each SetActive call and assignment only runs when the state differs. Example:
            // INT_EMF 2 gives EMF false, EMF_Checkmark hidden and EMF_Strich shown.
            if (!EMF_Checkmark.activeSelf)
            {
                EMF_Checkmark.SetActive(true);
            }

            if (!EMF)
            {
                EMF = true;
            }

            if (EMF_Strich.activeSelf)
            {
                EMF_Strich.SetActive(false);
            }
        }
        else
        {
            if (EMF_Checkmark.activeSelf)
            {
                EMF_Checkmark.SetActive(false);
            }

            if (EMF)
            {
                EMF = false;
            }

            // Reached for any mark other than 1, so 0 and out-of-range values both end in the
            // hiding branch below.
            if (INT_EMF == 2)
            {
                if (!EMF_Strich.activeSelf)
                {
                    EMF_Strich.SetActive(true);
                }
            }
            else
            {
                if (EMF_Strich.activeSelf)
                {
                    EMF_Strich.SetActive(false);
                }
            }
        }

        /* EMF5 IF Condition */
        if (INT_EMF5 == 1)
        {
            // Same three-state rule as EMF. Here the bool is written before the checkmark, which
            // changes nothing since both land in the same frame.
            if (!EMF5)
            {
                EMF5 = true;
            }

            if (!EMF5_Checkmark.activeSelf)
            {
                EMF5_Checkmark.SetActive(true);
            }

            if (EMF5_Strich.activeSelf)
            {
                EMF5_Strich.SetActive(false);
            }
        }
        else
        {
            if (EMF5_Checkmark.activeSelf)
            {
                EMF5_Checkmark.SetActive(false);
            }

            if (EMF5)
            {
                EMF5 = false;
            }

            // As with EMF, any value other than 1 or 2 hides both objects.
            if (INT_EMF5 == 2)
            {
                if (!EMF5_Strich.activeSelf)
                {
                    EMF5_Strich.SetActive(true);
                }
            }
            else
            {
                if (EMF5_Strich.activeSelf)
                {
                    EMF5_Strich.SetActive(false);
                }
            }
        }

        /* Temp IF Condition */
        if (INT_Temp == 1)
        {
            // Temp follows the same rule with its own objects.
            if (!Temp)
            {
                Temp = true;
            }

            if (!Temp_Checkmark.activeSelf)
            {
                Temp_Checkmark.SetActive(true);
            }

            if (Temp_Strich.activeSelf)
            {
                Temp_Strich.SetActive(false);
            }
        }
        else
        {
            if (Temp_Checkmark.activeSelf)
            {
                Temp_Checkmark.SetActive(false);
            }

            if (Temp)
            {
                Temp = false;
            }

            if (INT_Temp == 2)
            {
                if (!Temp_Strich.activeSelf)
                {
                    Temp_Strich.SetActive(true);
                }
            }
            else
            {
                if (Temp_Strich.activeSelf)
                {
                    Temp_Strich.SetActive(false);
                }
            }
        }

        /* Minus IF Condition */
        if (INT_Minus == 1)
        {
            // Minus drives the MinusGrade_ checkmark and Strich objects; the rule is unchanged.
            if (!Minus)
            {
                Minus = true;
            }

            if (!MinusGrade_Checkmark.activeSelf)
            {
                MinusGrade_Checkmark.SetActive(true);
            }

            if (MinusGrade_Strich.activeSelf)
            {
                MinusGrade_Strich.SetActive(false);
            }
        }
        else
        {
            if (MinusGrade_Checkmark.activeSelf)
            {
                MinusGrade_Checkmark.SetActive(false);
            }

            if (Minus)
            {
                Minus = false;
            }

            if (INT_Minus == 2)
            {
                if (!MinusGrade_Strich.activeSelf)
                {
                    MinusGrade_Strich.SetActive(true);
                }
            }
            else
            {
                if (MinusGrade_Strich.activeSelf)
                {
                    MinusGrade_Strich.SetActive(false);
                }
            }
        }

        /* BMelder IF Condition */
        if (INT_BMelder == 1)
        {
            // BMelder, Ghostbox, Fingerprint and Orb repeat the rule with their own objects. A new
            // evidence type needs a block here, a Toogle_ method, an RPC handler, a broadcast in
            // OnDisable and BeweiseSenden, and terms in UpdateGeisterNachBeweisen.
            if (!BMelder)
            {
                BMelder = true;
            }

            if (!BMelder_Checkmark.activeSelf)
            {
                BMelder_Checkmark.SetActive(true);
            }

            if (BMelder_Strich.activeSelf)
            {
                BMelder_Strich.SetActive(false);
            }
        }
        else
        {
            if (BMelder_Checkmark.activeSelf)
            {
                BMelder_Checkmark.SetActive(false);
            }

            if (BMelder)
            {
                BMelder = false;
            }

            if (INT_BMelder == 2)
            {
                if (!BMelder_Strich.activeSelf)
                {
                    BMelder_Strich.SetActive(true);
                }
            }
            else
            {
                if (BMelder_Strich.activeSelf)
                {
                    BMelder_Strich.SetActive(false);
                }
            }
        }

        /* Ghostbox IF Condition */
        if (INT_Ghostbox == 1)
        {
            if (!Ghostbox)
            {
                Ghostbox = true;
            }

            if (!Ghostbox_Checkmark.activeSelf)
            {
                Ghostbox_Checkmark.SetActive(true);
            }

            if (Ghostbox_Strich.activeSelf)
            {
                Ghostbox_Strich.SetActive(false);
            }
        }
        else
        {
            if (Ghostbox_Checkmark.activeSelf)
            {
                Ghostbox_Checkmark.SetActive(false);
            }

            if (Ghostbox)
            {
                Ghostbox = false;
            }

            if (INT_Ghostbox == 2)
            {
                if (!Ghostbox_Strich.activeSelf)
                {
                    Ghostbox_Strich.SetActive(true);
                }
            }
            else
            {
                if (Ghostbox_Strich.activeSelf)
                {
                    Ghostbox_Strich.SetActive(false);
                }
            }
        }

        /* Fingerprint IF Condition */
        if (INT_Fingerprint == 1)
        {
            if (!Fingerprint)
            {
                Fingerprint = true;
            }

            if (!Fingerprint_Checkmark.activeSelf)
            {
                Fingerprint_Checkmark.SetActive(true);
            }

            if (Fingerprint_Strich.activeSelf)
            {
                Fingerprint_Strich.SetActive(false);
            }
        }
        else
        {
            if (Fingerprint_Checkmark.activeSelf)
            {
                Fingerprint_Checkmark.SetActive(false);
            }

            if (Fingerprint)
            {
                Fingerprint = false;
            }

            if (INT_Fingerprint == 2)
            {
                if (!Fingerprint_Strich.activeSelf)
                {
                    Fingerprint_Strich.SetActive(true);
                }
            }
            else
            {
                if (Fingerprint_Strich.activeSelf)
                {
                    Fingerprint_Strich.SetActive(false);
                }
            }
        }

        /* Orb IF Condition */
        if (INT_Orb == 1)
        {
            if (!Orb)
            {
                Orb = true;
            }

            if (!Orb_Checkmark.activeSelf)
            {
                Orb_Checkmark.SetActive(true);
            }

            if (Orb_Strich.activeSelf)
            {
                Orb_Strich.SetActive(false);
            }
        }
        else
        {
            if (Orb_Checkmark.activeSelf)
            {
                Orb_Checkmark.SetActive(false);
            }

            if (Orb)
            {
                Orb = false;
            }

            if (INT_Orb == 2)
            {
                if (!Orb_Strich.activeSelf)
                {
                    Orb_Strich.SetActive(true);
                }
            }
            else
            {
                if (Orb_Strich.activeSelf)
                {
                    Orb_Strich.SetActive(false);
                }
            }
        }
    }

    /* Text freistellen */
    public void TextForceWrap()
    {
        // Same settings as Start: lines wrap at the box width, and text beyond its height is cut
        // off.
        TextImBuchObj.transform.GetComponent<Text>().horizontalOverflow = HorizontalWrapMode.Wrap;
        TextImBuchObj.transform.GetComponent<Text>().verticalOverflow = VerticalWrapMode.Truncate;
    }

    // Local
    public void OnDisable()
    {
        // When the object is disabled, the note, all eight marks and the current choice are
        // broadcast. Each mark RPC also runs UpdateGeisterNachBeweisen on every client, which
        // resets the dropdown choice there; SetzeGewähltenGeist at the end broadcasts whatever the
        // local dropdown then selects.
        PV.RPC("RPC_Notizen", RpcTarget.All, Notes.text);

        PV.RPC("RPC_EMF", RpcTarget.All, INT_EMF);
        PV.RPC("RPC_EMF5", RpcTarget.All, INT_EMF5);
        PV.RPC("RPC_Temp", RpcTarget.All, INT_Temp);
        PV.RPC("RPC_Minus", RpcTarget.All, INT_Minus);
        PV.RPC("RPC_BMelder", RpcTarget.All, INT_BMelder);
        PV.RPC("RPC_Ghostbox", RpcTarget.All, INT_Ghostbox);
        PV.RPC("RPC_Fingerprint", RpcTarget.All, INT_Fingerprint);
        PV.RPC("RPC_Orb", RpcTarget.All, INT_Orb);

        SetzeGewähltenGeist();
    }

    // Local
    void OnEnable()
    {
    }

    // Local
    public void BeweiseSenden()
    {
        // Rebroadcasts the current marks and choice, then, if a Fortschritt object is found,
        // copies the local mirrors into it. The bools copied are the ones the RPC handlers and
        // LateUpdate derive from the marks.
        PV.RPC("RPC_EMF", RpcTarget.All, INT_EMF);
        PV.RPC("RPC_EMF5", RpcTarget.All, INT_EMF5);
        PV.RPC("RPC_Temp", RpcTarget.All, INT_Temp);
        PV.RPC("RPC_Minus", RpcTarget.All, INT_Minus);
        PV.RPC("RPC_BMelder", RpcTarget.All, INT_BMelder);
        PV.RPC("RPC_Ghostbox", RpcTarget.All, INT_Ghostbox);
        PV.RPC("RPC_Fingerprint", RpcTarget.All, INT_Fingerprint);
        PV.RPC("RPC_Orb", RpcTarget.All, INT_Orb);
        SetzeGewähltenGeist();
        

        // GameObject.Find is repeated for every field and only finds an active object, so an
        // inactive Fortschritt receives none of these values.
        if (GameObject.Find("Fortschritt") != null)
        {
            GameObject.Find("Fortschritt").transform.GetComponent<fortschritt>().Spieler_EMF = EMF;
            GameObject.Find("Fortschritt").transform.GetComponent<fortschritt>().Spieler_EMF5 = EMF5;
            GameObject.Find("Fortschritt").transform.GetComponent<fortschritt>().Spieler_Temp = Temp;
            GameObject.Find("Fortschritt").transform.GetComponent<fortschritt>().Spieler_Minus = Minus;
            GameObject.Find("Fortschritt").transform.GetComponent<fortschritt>().Spieler_BMelder = BMelder;
            GameObject.Find("Fortschritt").transform.GetComponent<fortschritt>().Spieler_Ghostbox = Ghostbox;
            GameObject.Find("Fortschritt").transform.GetComponent<fortschritt>().Spieler_Fingerprint = Fingerprint;
            GameObject.Find("Fortschritt").transform.GetComponent<fortschritt>().Spieler_Orb = Orb;

            // Spieler_Typ receives the translated text; the next line stores the matching creature
            // id.
            GameObject.Find("Fortschritt").transform.GetComponent<fortschritt>().Spieler_Typ= GewählterGeist;
            // A text that is not a key of AlleKreaturen, for example before the translated maps
            // have been built, counts as 0 (not selected).
            AlleKreaturen.TryGetValue(GewählterGeist, out GameObject.Find("Fortschritt").transform.GetComponent<fortschritt>().Spieler_Typ_Int);
        }
    }
    // Local
    public void Text_Senden()
    {
        // Broadcasts the note text. Every client, this one included, then overwrites its field in
        // RPC_Notizen.
        PV.RPC("RPC_Notizen", RpcTarget.All, Notes.text);
    }

    #region Beweise 

    // Local
    public void Toogle_EMF()
    {
        // Cycles 0 to 1 to 2 and back to 0; any other value matches no branch and is sent
        // unchanged. The field is set here before the RPC, and RPC_EMF sets it again on every
        // client from the sent value. Setting 2 while EMF5 is 1 makes RPC_EMF reset EMF5 to 0.
        if (INT_EMF == 0)
        {
            INT_EMF = 1;
        }
        else if (INT_EMF == 1)
        {
            INT_EMF = 2;
        }
        else if (INT_EMF == 2)
        {
            INT_EMF = 0;
        }

        PV.RPC("RPC_EMF", RpcTarget.All, INT_EMF);
    }
    // Local
    public void Toogle_EMF5()
    {
        // Same cycle as Toogle_EMF; a 1 here makes RPC_EMF5 also mark EMF present.
        if (INT_EMF5 == 0)
        {
            INT_EMF5 = 1;
        }
        else if (INT_EMF5 == 1)
        {
            INT_EMF5 = 2;
        }
        else if (INT_EMF5 == 2)
        {
            INT_EMF5 = 0;
        }

        PV.RPC("RPC_EMF5", RpcTarget.All, INT_EMF5);
    }
    // Local
    public void Toogle_Temp()
    {
        // Same cycle; a 2 here makes RPC_Temp reset a present Minus mark to 0.
        if (INT_Temp == 0)
        {
            INT_Temp = 1;
        }
        else if (INT_Temp == 1)
        {
            INT_Temp = 2;
        }
        else if (INT_Temp == 2)
        {
            INT_Temp = 0;
        }

        PV.RPC("RPC_Temp", RpcTarget.All, INT_Temp);
    }
    // Local
    public void Toogle_Minus()
    {
        // Same cycle; a 1 here makes RPC_Minus mark Temp present if it is not already.
        if (INT_Minus == 0)
        {
            INT_Minus = 1;
        }
        else if (INT_Minus == 1)
        {
            INT_Minus = 2;
        }
        else if (INT_Minus == 2)
        {
            INT_Minus = 0;
        }

        PV.RPC("RPC_Minus", RpcTarget.All, INT_Minus);
    }
    // Local
    public void Toogle_BMelder()
    {
        // Same cycle; the BMelder mark has no coupling to another mark in the RPC handlers.
        if (INT_BMelder == 0)
        {
            INT_BMelder = 1;
        }
        else if (INT_BMelder == 1)
        {
            INT_BMelder = 2;
        }
        else if (INT_BMelder == 2)
        {
            INT_BMelder = 0;
        }

        PV.RPC("RPC_BMelder", RpcTarget.All, INT_BMelder);
    }
    // Local
    public void Toogle_Ghostbox()
    {
        // Same cycle; the Ghostbox mark is not coupled to another mark.
        if (INT_Ghostbox == 0)
        {
            INT_Ghostbox = 1;
        }
        else if (INT_Ghostbox == 1)
        {
            INT_Ghostbox = 2;
        }
        else if (INT_Ghostbox == 2)
        {
            INT_Ghostbox = 0;
        }

        PV.RPC("RPC_Ghostbox", RpcTarget.All, INT_Ghostbox);
    }
    // Local
    public void Toogle_Fingerprints()
    {
        // Same cycle; the Fingerprint mark is not coupled to another mark.
        if (INT_Fingerprint == 0)
        {
            INT_Fingerprint = 1;
        }
        else if (INT_Fingerprint == 1)
        {
            INT_Fingerprint = 2;
        }
        else if (INT_Fingerprint == 2)
        {
            INT_Fingerprint = 0;
        }

        PV.RPC("RPC_Fingerprint", RpcTarget.All, INT_Fingerprint);
    }
    // Local
    public void Toogle_Orb()
    {
        // Same cycle; the Orb mark is not coupled to another mark.
        if (INT_Orb == 0)
        {
            INT_Orb = 1;
        }
        else if (INT_Orb == 1)
        {
            INT_Orb = 2;
        }
        else if (INT_Orb == 2)
        {
            INT_Orb = 0;
        }

        PV.RPC("RPC_Orb", RpcTarget.All, INT_Orb);
    }
    #endregion

    /// <summary>
    /// Takes a creature key spelled as in the comparisons below, sets that creature's KommtInFrage
    /// flag, replaces the key with its TR_ string and, when Rein is true, adds the translated name
    /// to the dropdown. A key that matches none of the comparisons sets no flag and is added as
    /// written.
    /// </summary>
    public void UpdateGeisterOptionenFunktion(bool Rein, string Typ)
    {
        var lang = GameObject.Find("Spracheinstellungen").transform.GetComponent<spracheinstellungen>().Sprache;
        
        if (Typ == "Geist")
        {
            KommtInFrage_Geist = true; Typ = TR_String_Geist;
        }
        if (Typ == "Dschinn")
        {
            KommtInFrage_Dschinn = true; Typ = TR_String_Dschinn;
        }
        if (Typ == "Nachtmahr")
        {
            KommtInFrage_Nachtmahr = true; Typ = TR_String_Nachtmahr;
        }
        if (Typ == "Nonne")
        {
            KommtInFrage_Nonne = true; Typ = TR_String_Nonne;
        }
        if (Typ == "Dämon")
        {
            KommtInFrage_Dämon = true; Typ = TR_String_Dämon;
        }
        if (Typ == "Poltergeist")
        {
            KommtInFrage_Poltergeist = true; Typ = TR_String_Poltergeist;
        }
        if (Typ == "Wiedergänger")
        {
            KommtInFrage_Wiedergänger = true; Typ = TR_String_Wiedergänger;
        }
        if (Typ == "Shojo")
        {
            KommtInFrage_Shojo = true; Typ = TR_String_Shojo;
        }
        if (Typ == "Yuki Onna")
        {
            KommtInFrage_YukiOnna = true; Typ = TR_String_YukiOnna;
        }
        if (Typ == "Banshee")
        {
            KommtInFrage_Banshee = true; Typ = TR_String_Banshee;
        }
        if (Typ == "Buruburu")
        {
            KommtInFrage_Buruburu = true; Typ = TR_String_Buruburu;
        }
        if (Typ == "Domowoj")
        {
            KommtInFrage_Domowoj = true; Typ = TR_String_Domowoj;
        }
        if (Typ == "Baba Yaga")
        {
            KommtInFrage_BabaYaga = true; Typ = TR_String_BabaYaga;
        }
        if (Typ == "Drak")
        {
            KommtInFrage_Drak = true; Typ = TR_String_Drak;
        }
        if (Typ == "Phantom")
        {
            KommtInFrage_Phantom = true; Typ = TR_String_Phantom;
        }
        if (Typ == "Formwandler")
        {
            KommtInFrage_Formwandler = true; Typ = TR_String_Formwandler;
        }
        if (Typ == "Arachne")
        {
            KommtInFrage_Arachne = true; Typ = TR_String_Arachne;
        }
        if (Typ == "Ghul")
        {
            KommtInFrage_Ghul = true; Typ = TR_String_Ghul;
        }

        if (Rein)
        {
            // The check is a substring search over existing option texts, so a name is skipped
            // when any option already contains it. For example, an option "Poltergeist" already in
            // the list would keep "Geist" out.
            if (AuswahlGeist.transform.GetComponent<Dropdown>().options.FindAll(option => option.text.IndexOf(Typ) >= 0).Count <= 0)
            {
                AuswahlGeist.transform.GetComponent<Dropdown>().options.Add(new Dropdown.OptionData() { text = Typ });
            }
        }
    }

    /// <summary>
    /// Rebuilds the dropdown from the marks and resets the choice to not selected on every client.
    /// For each creature, in a fixed order, the outer test lists evidence that must not be marked
    /// present and the inner test lists evidence that must not be marked absent. Passing both lists
    /// the creature; failing either clears its flag. Since every mark handler calls this, each mark
    /// change also clears any creature choice.
    /// </summary>
    public void UpdateGeisterNachBeweisen()
    {
        // Reset
        AuswahlGeist.transform.GetComponent<Dropdown>().options.Clear();
        // Index 0 is the not-selected text, so the value of 0 set next selects it.
        AuswahlGeist.transform.GetComponent<Dropdown>().options.Add(new Dropdown.OptionData() { text = TR_not_selected });
        AuswahlGeist.transform.GetComponent<Dropdown>().value = 0;
        GewählterGeist = TR_not_selected;
        // SetzeGewähltenGeist broadcasts the text and index just set, and the next line broadcasts
        // the same text with index 0 again.
        SetzeGewähltenGeist();
        PV.RPC("RPC_WähleGeist", RpcTarget.All, GewählterGeist, 0);

        // Geist
        if (Minus == false && BMelder == false && Fingerprint == false)
        {
            // Example: with Orb marked absent (INT_Orb 2) and nothing marked present, Geist passes
            // the outer test but fails here, so KommtInFrage_Geist becomes false and Geist gets no
            // option.
            if (INT_EMF != 2 && INT_EMF5 != 2 && INT_Temp != 2 && INT_Ghostbox != 2 && INT_Orb != 2)
            {
                UpdateGeisterOptionenFunktion(true, "Geist");
            }
            else
            {
                KommtInFrage_Geist = false;
            }
        }
        else
        {
            KommtInFrage_Geist = false;
        }

        // Dschinn
        if (EMF == false && Ghostbox == false && Fingerprint == false && Orb == false)
        {
            // Dschinn is excluded by a present EMF, Ghostbox, Fingerprint or Orb, or by an absent
            // Temp, Minus or BMelder.
            if (INT_Temp != 2 && INT_Minus != 2 && INT_BMelder != 2)
            {
                UpdateGeisterOptionenFunktion(true, "Dschinn");
            }
            else
            {
                KommtInFrage_Dschinn = false;
            }
        }
        else
        {
            KommtInFrage_Dschinn = false;
        }

        // Nonne
        if (BMelder == false && EMF5 == false && Ghostbox == false && Fingerprint == false && Orb == false)
        {
            if (INT_EMF != 2 && INT_Temp != 2 && INT_Minus != 2)
            {
                UpdateGeisterOptionenFunktion(true, "Nonne");
            }
            else
            {
                KommtInFrage_Nonne = false;
            }
        }
        else
        {
            KommtInFrage_Nonne = false;
        }

        // Dämon
        if (BMelder == false && Fingerprint == false && Orb == false)
        {
            if (INT_EMF != 2 && INT_EMF5 != 2 && INT_Temp != 2 && INT_Minus != 2 && INT_Ghostbox != 2)
            {
                UpdateGeisterOptionenFunktion(true, "Dämon");
            }
            else
            {
                KommtInFrage_Dämon = false;
            }
        }
        else
        {
            KommtInFrage_Dämon = false;
        }

        // Nachtmahr
        if (BMelder == false && Ghostbox == false && Orb == false)
        {
            if (INT_EMF != 2 && INT_EMF5 != 2 && INT_Temp != 2 && INT_Minus != 2 && INT_Fingerprint != 2)
            {
                UpdateGeisterOptionenFunktion(true, "Nachtmahr");
            }
            else
            {
                KommtInFrage_Nachtmahr = false;
            }
        }
        else
        {
            KommtInFrage_Nachtmahr = false;
        }

        // Poltergeist
        if (Temp == false)
        {
            // Poltergeist is excluded by only one present mark, Temp, but by any of six absent
            // ones.
            if (INT_EMF != 2 && INT_EMF5 != 2 && INT_BMelder != 2 && INT_Ghostbox != 2 && INT_Orb != 2 && INT_Fingerprint != 2)
            {
                UpdateGeisterOptionenFunktion(true, "Poltergeist");
            }
            else
            {
                KommtInFrage_Poltergeist = false;
            }
        }
        else
        {
            KommtInFrage_Poltergeist = false;
        }

        // Wiedergänger
        if (EMF == false && Fingerprint == false)
        {
            if (INT_Temp != 2 && INT_Minus != 2 && INT_BMelder != 2 && INT_Ghostbox != 2 && INT_Orb != 2)
            {
                UpdateGeisterOptionenFunktion(true, "Wiedergänger");
            }
            else
            {
                KommtInFrage_Wiedergänger = false;
            }
        }
        else
        {
            KommtInFrage_Wiedergänger = false;
        }

        // Buruburu
        if (EMF5 == false && BMelder == false)
        {
            if (INT_EMF != 2 && INT_Temp != 2 && INT_Minus != 2 && INT_Orb != 2 && INT_Fingerprint != 2 && INT_Ghostbox != 2)
            {
                UpdateGeisterOptionenFunktion(true, "Buruburu");
            }
            else
            {
                KommtInFrage_Buruburu = false;
            }
        }
        else
        {
            KommtInFrage_Buruburu = false;
        }

        // Shojo
        if (EMF == false && Minus == false && Ghostbox == false && Orb == false)
        {
            if (INT_Temp != 2 && INT_BMelder != 2 && INT_Fingerprint != 2)
            {
                UpdateGeisterOptionenFunktion(true, "Shojo");
            }
            else
            {
                KommtInFrage_Shojo = false;
            }
        }
        else
        {
            KommtInFrage_Shojo = false;
        }

        // Yuki Onna
        if (Temp == false && BMelder == false && Ghostbox == false && Orb == false && Fingerprint == false)
        {
            // Yuki Onna is excluded by an absent EMF or EMF5 or by any of five present marks.
            if (INT_EMF != 2 && INT_EMF5 != 2)
            {
                UpdateGeisterOptionenFunktion(true, "Yuki Onna");
            }
            else
            {
                KommtInFrage_YukiOnna = false;
            }
        }
        else
        {
            KommtInFrage_YukiOnna = false;
        }

        // Banshee
        if (EMF5 == false && Minus == false && BMelder == false && Ghostbox == false && Fingerprint == false)
        {
            if (INT_EMF != 2 && INT_Temp != 2 && INT_Orb != 2)
            {
                UpdateGeisterOptionenFunktion(true, "Banshee");
            }
            else
            {
                KommtInFrage_Banshee = false;
            }
        }
        else
        {
            KommtInFrage_Banshee = false;
        }

        // Domowoj
        if (EMF5 == false && Temp == false && Minus == false && Ghostbox == false && Fingerprint == false && Orb == false)
        {
            if (INT_EMF != 2 && INT_BMelder != 2)
            {
                UpdateGeisterOptionenFunktion(true, "Domowoj");
            }
            else
            {
                KommtInFrage_Domowoj = false;
            }
        }
        else
        {
            KommtInFrage_Domowoj = false;
        }

        // Baba Yaga
        if (EMF == false && EMF5 == false && Minus == false && BMelder == false && Ghostbox == false)
        {
            if (INT_Temp != 2 && INT_Fingerprint != 2 && INT_Orb != 2)
            {
                UpdateGeisterOptionenFunktion(true, "Baba Yaga");
            }
            else
            {
                KommtInFrage_BabaYaga = false;
            }
        }
        else
        {
            KommtInFrage_BabaYaga = false;
        }

        // Drak
        if (EMF == false && EMF5 == false && Temp == false && Minus == false && Orb == false)
        {
            if (INT_BMelder != 2 && INT_Fingerprint != 2 && INT_Ghostbox != 2)
            {
                UpdateGeisterOptionenFunktion(true, "Drak");
            }
            else
            {
                KommtInFrage_Drak = false;
            }
        }
        else
        {
            KommtInFrage_Drak = false;
        }

        // Phantom
        if (EMF == false && EMF5 == false && Minus == false && BMelder == false && Fingerprint == false)
        {
            if (INT_Temp != 2 && INT_Orb != 2 && INT_Ghostbox != 2)
            {
                UpdateGeisterOptionenFunktion(true, "Phantom");
            }
            else
            {
                KommtInFrage_Phantom = false;
            }
        }
        else
        {
            KommtInFrage_Phantom = false;
        }

        // Formwandler
        if (EMF == false && EMF5 == false && Temp == false && Minus == false && Ghostbox == false && Orb == false)
        {
            if (INT_BMelder != 2 && INT_Fingerprint != 2)
            {
                UpdateGeisterOptionenFunktion(true, "Formwandler");
            }
            else
            {
                KommtInFrage_Formwandler = false;
            }
        }
        else
        {
            KommtInFrage_Formwandler = false;
        }

        // Arachne
        if (EMF5 == false && Minus == false && BMelder == false && Ghostbox == false && Orb == false  && Fingerprint == false)
        {
            if (INT_EMF != 2 && INT_Temp != 2)
            {
                UpdateGeisterOptionenFunktion(true, "Arachne");
            }
            else
            {
                KommtInFrage_Arachne = false;
            }
        }
        else
        {
            KommtInFrage_Arachne = false;
        }

        // Ghul
        if (EMF == false && EMF5 == false && Minus == false && Ghostbox == false && Orb == false)
        {
            // Options are appended in this order, so a creature's dropdown index depends on how
            // many earlier creatures passed. Example: if only Geist and Ghul remain, Ghul is at
            // index 2 although its id in AlleKreaturen is 32.
            if (INT_BMelder != 2 && INT_Temp != 2 && INT_Fingerprint != 2)
            {
                UpdateGeisterOptionenFunktion(true, "Ghul");
            }
            else
            {
                KommtInFrage_Ghul = false;
            }
        }
        else
        {
            KommtInFrage_Ghul = false;
        }
    }

    /// <summary>
    /// Reads the selected option's text and index and broadcasts both. The dropdown must have an
    /// option at its current value, since the list indexer throws otherwise.
    /// </summary>
    public void SetzeGewähltenGeist()
    {
        GewählterGeist = AuswahlGeist.transform.GetComponent<Dropdown>().options[AuswahlGeist.transform.GetComponent<Dropdown>().value].text;
        PV.RPC("RPC_WähleGeist", RpcTarget.All, GewählterGeist, AuswahlGeist.transform.GetComponent<Dropdown>().value);
    }

    /// <summary>
    /// Broadcasts a counter value together with the counter it belongs to; RPC_NamenAnzahlSenden
    /// applies it on every client.
    /// </summary>
    public void NamenAnzahlSenden_ZumRPC(int AnzahlNr, int GrabNummerNr)
    {
        PV.RPC("RPC_NamenAnzahlSenden", RpcTarget.All, AnzahlNr, GrabNummerNr);
    }


    #region RPC Commands

    /// <summary>
    /// Hands the value to the plus button of counter 1 to 5. Any other number does nothing, and the
    /// minus buttons are not updated here.
    /// </summary>
    [PunRPC]
    public void RPC_NamenAnzahlSenden(int AnzahlNr, int GrabNummerNr)
    {
        if (GrabNummerNr == 1)
        {
            Namen_Anzahl_Plus_1.transform.GetComponent<ButtonNameBuch>().AnzahlAnpassenServerZuKlient(AnzahlNr);
        }
        if (GrabNummerNr == 2)
        {
            Namen_Anzahl_Plus_2.transform.GetComponent<ButtonNameBuch>().AnzahlAnpassenServerZuKlient(AnzahlNr);
        }
        if (GrabNummerNr == 3)
        {
            Namen_Anzahl_Plus_3.transform.GetComponent<ButtonNameBuch>().AnzahlAnpassenServerZuKlient(AnzahlNr);
        }
        if (GrabNummerNr == 4)
        {
            Namen_Anzahl_Plus_4.transform.GetComponent<ButtonNameBuch>().AnzahlAnpassenServerZuKlient(AnzahlNr);
        }
        if (GrabNummerNr == 5)
        {
            Namen_Anzahl_Plus_5.transform.GetComponent<ButtonNameBuch>().AnzahlAnpassenServerZuKlient(AnzahlNr);
        }
    }

    /// <summary>
    /// Applies a choice on each client by dropdown index. The receiver's option list must be in the
    /// same order as the sender's for the index to point at the same entry. The stored text is the
    /// one sent, not the local option at that index.
    /// </summary>
    [PunRPC]
    public void RPC_WähleGeist(string RPC_Text, int RPC_Value)
    {
        AuswahlGeist.transform.GetComponent<Dropdown>().value = RPC_Value;
        GewählterGeist = RPC_Text ;
        if (GameObject.Find("Fortschritt") != null)
        {
            GameObject.Find("Fortschritt").transform.GetComponent<fortschritt>().Spieler_Typ = GewählterGeist;
            // As in BeweiseSenden, a text this client has no key for counts as 0.
            AlleKreaturen.TryGetValue(GewählterGeist, out GameObject.Find("Fortschritt").transform.GetComponent<fortschritt>().Spieler_Typ_Int);
        }
        // Refreshes the Beweise page after every choice, including the not-selected resets sent by
        // UpdateGeisterNachBeweisen.
        BeweiseObj.transform.GetComponent<Beweise>().GeistAufSeiteAnpassen();
    }

    /// <summary>
    /// Replaces the note on every client with the sent text, overwriting any unsent local edits
    /// there.
    /// </summary>
    [PunRPC]
    public void RPC_Notizen(string RPC_Text )
    {
        TextNotes = RPC_Text;
        Notes.text = TextNotes;
    }

    /// <summary>
    /// Each mark handler follows one pattern: store the mark, derive the bool (true only for 1),
    /// copy it into Fortschritt if that object is found, and rebuild the dropdown.
    /// </summary>
    [PunRPC]
    public void RPC_EMF(int RPC_Bool)
    {
        INT_EMF = RPC_Bool;

        if (INT_EMF == 1)
        {
            EMF = true;
        }
        else
        {
            EMF = false;

            // An absent EMF mark cannot stand beside a present EMF5: the EMF5 mark is reset to 0
            // by a further broadcast. Example: with EMF5 at 1, toggling EMF to 2 sends
            // RPC_EMF5(0), leaving EMF 2 and EMF5 0. Every client that runs this handler sends its
            // own follow-up, and the repeated value leads to the same state.
            if (INT_EMF == 2 && INT_EMF5 == 1)
            {
                PV.RPC("RPC_EMF5", RpcTarget.All, 0);
            }
        }

        // Only the matching Spieler_ field is copied here; BeweiseSenden copies all of them at
        // once.
        if (GameObject.Find("Fortschritt") != null)
        {
            GameObject.Find("Fortschritt").transform.GetComponent<fortschritt>().Spieler_EMF = EMF;
        }

        UpdateGeisterNachBeweisen();
    }
    [PunRPC]
    public void RPC_EMF5(int RPC_Bool)
    {
        INT_EMF5 = RPC_Bool;

        if (INT_EMF5 == 1)
        {
            EMF5 = true;

            // A present EMF5 forces EMF present, replacing 0 or 2. Example: with EMF at 2, setting
            // EMF5 to 1 sends RPC_EMF(1), and that handler leaves EMF5 alone because EMF is no
            // longer 2.
            if (INT_EMF != 1)
            {
                PV.RPC("RPC_EMF", RpcTarget.All, 1);
            }
        }
        else
        {
            EMF5 = false;
        }

        if (GameObject.Find("Fortschritt") != null)
        {
            GameObject.Find("Fortschritt").transform.GetComponent<fortschritt>().Spieler_EMF5 = EMF5;
        }

        UpdateGeisterNachBeweisen();  
    }
    [PunRPC]
    public void RPC_Temp(int RPC_Bool)
    {
        INT_Temp = RPC_Bool;

        if (INT_Temp == 1)
        {
            Temp = true;
        }
        else
        {
            Temp = false;

            // Same coupling as EMF and EMF5: an absent Temp mark resets a present Minus mark to 0.
            if (INT_Temp == 2 && INT_Minus == 1)
            {
                PV.RPC("RPC_Minus", RpcTarget.All, 0);
            }
        }

        if (GameObject.Find("Fortschritt") != null)
        {
            GameObject.Find("Fortschritt").transform.GetComponent<fortschritt>().Spieler_Temp = Temp;
        }

        UpdateGeisterNachBeweisen();
    }
    [PunRPC]
    public void RPC_Minus(int RPC_Bool)
    {
        INT_Minus = RPC_Bool;

        if (INT_Minus == 1)
        {
            Minus = true;

            // A present Minus forces Temp present, mirroring RPC_EMF5.
            if (INT_Temp != 1)
            {
                PV.RPC("RPC_Temp", RpcTarget.All, 1);
            }
        }
        else
        {
            Minus = false;
        }

        if (GameObject.Find("Fortschritt") != null)
        {
            GameObject.Find("Fortschritt").transform.GetComponent<fortschritt>().Spieler_Minus = Minus;
        }

        UpdateGeisterNachBeweisen();
    }
    [PunRPC]
    public void RPC_BMelder(int RPC_Bool)
    {
        // BMelder has no coupling; the handler only stores, mirrors and rebuilds.
        INT_BMelder = RPC_Bool;

        if (INT_BMelder == 1)
        {
            BMelder = true;
        }
        else
        {
            BMelder = false;
        }

        if (GameObject.Find("Fortschritt") != null)
        {
            GameObject.Find("Fortschritt").transform.GetComponent<fortschritt>().Spieler_BMelder = BMelder;
        }

        UpdateGeisterNachBeweisen();
    }
    [PunRPC]
    public void RPC_Ghostbox(int RPC_Bool)
    {
        // Ghostbox is handled the same way as BMelder, with no coupling.
        INT_Ghostbox = RPC_Bool;

        if (INT_Ghostbox == 1)
        {
            Ghostbox = true;
        }
        else
        {
            Ghostbox = false;
        }

        if (GameObject.Find("Fortschritt") != null)
        {
            GameObject.Find("Fortschritt").transform.GetComponent<fortschritt>().Spieler_Ghostbox = Ghostbox;
        }

        UpdateGeisterNachBeweisen();
    }
    [PunRPC]
    public void RPC_Fingerprint(int RPC_Bool)
    {
        // Fingerprint is handled the same way, with no coupling.
        INT_Fingerprint = RPC_Bool;

        if (INT_Fingerprint == 1)
        {
            Fingerprint = true;
        }
        else
        {
            Fingerprint = false;
        }

        if (GameObject.Find("Fortschritt") != null)
        {
            GameObject.Find("Fortschritt").transform.GetComponent<fortschritt>().Spieler_Fingerprint = Fingerprint;
        }

        UpdateGeisterNachBeweisen();
    }

    

    [PunRPC]
    public void RPC_Orb(int RPC_Bool)
    {
        // Orb is handled the same way, with no coupling.
        INT_Orb = RPC_Bool;

        if (INT_Orb == 1)
        {
            Orb = true;
        }
        else
        {
            Orb = false;
        }

        if (GameObject.Find("Fortschritt") != null)
        {
            GameObject.Find("Fortschritt").transform.GetComponent<fortschritt>().Spieler_Orb = Orb;
        }

        UpdateGeisterNachBeweisen();
    }


    #endregion

}
