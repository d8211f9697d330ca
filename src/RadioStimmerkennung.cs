/*
 * Runs a Windows keyword recognizer on the locally owned copy of a player object and, when a
 * phrase is heard in a game scene, plays a ghost's reply clip on an audio source. Update keeps the
 * recognizer listening only while the application has focus. Whenever the recognizer's running
 * state changes, Update broadcasts it to all clients through an RPC. Update relies on the
 * recognizer that OnEnable builds from the keys of the actions dictionary; copies owned by other
 * clients disable themselves there instead. Reply clips come by index from lists on a RadioExtern
 * component, and each RPC_ method plays the clip at the index it receives.
 */
using System.Collections.Generic;
using UnityEngine.Animations.Rigging;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using Photon.Pun;
using Photon.Voice.PUN;
using Photon.Voice;
using System.Linq;
using TMPro;
using UnityEngine.Windows.Speech;
using UnityEngine.SceneManagement;

public class RadioStimmerkennung : MonoBehaviour
{
    /// <summary>
    /// Maps recognized phrase text to the handler to run. Its keys are the vocabulary handed to
    /// each new KeywordRecognizer, and that vocabulary is fixed at construction, so an entry must
    /// exist before the recognizer is built for its phrase to be heard.
    /// </summary>
    private Dictionary<string, System.Action> actions = new Dictionary<string, System.Action>();
    /// <summary>
    /// Overwritten every frame from the recognizer's Keywords, so it mirrors the current vocabulary
    /// rather than configuring it.
    /// </summary>
    public List<string> KeyWordListe = new List<string>();
    /// <summary>
    /// Mirrors whether the owner's recognizer is running. Update sets it locally, and
    /// RPC_Status_keywordRecognizer sets it on the other clients.
    /// </summary>
    public bool Status_keywordRecognizer;
    public GameObject[] AlleRadios;
    public KeywordRecognizer keywordRecognizer2;
    public GameObject Spieler;
    public AudioSource GeistStimme;
    public GameObject Radio_extern_obj;
    public GameObject RadioErgebnisObj;
    public GameObject EinRadioObj;
    public GameObject SpracheOptionen;
    public string SpracheSpiel;
    public GameObject GeistObj;
    public string Geschlecht;
    public int Alter;
    // Start is called before the first frame update
    void Start()
    {
    }

    /// <summary>
    /// Sent with AllViaServer from Update, so every copy, including the sender's, stores the
    /// owner's recognizer state.
    /// </summary>
    [PunRPC]
    public void RPC_Status_keywordRecognizer(bool Status)
    {
        Status_keywordRecognizer = Status;
    }
    // Update is called once per frame
    void Update()
    {
        // Needs keywordRecognizer2 to have been created by OnEnable; with no recognizer this
        // access throws.
        KeyWordListe = keywordRecognizer2.Keywords.ToList();


        // Each frame the recognizer follows Application.isFocused: it is stopped when the window
        // loses focus and started again once focus returns.
        if (Application.isFocused == false)
        {
            if (keywordRecognizer2.IsRunning == true)
            {
                keywordRecognizer2.Stop();
            }

        }
        else
        {
            if(keywordRecognizer2.IsRunning == false)
            {
                keywordRecognizer2.Start();
            }
        }

        // The RPC is sent only when IsRunning differs from the stored flag, giving one message per
        // transition instead of one per frame. For example, losing focus stops the recognizer, and
        // in the same frame the flag turns false and a single RPC goes out.
        if(keywordRecognizer2.IsRunning == true)
        {
            if(Status_keywordRecognizer == false)
            {
                Status_keywordRecognizer = true;
                transform.gameObject.transform.GetComponent<PhotonView>().RPC("RPC_Status_keywordRecognizer", RpcTarget.AllViaServer, Status_keywordRecognizer);
            }
        }
        else
        {
            if (Status_keywordRecognizer == true)
            {
                Status_keywordRecognizer = false;
                transform.gameObject.transform.GetComponent<PhotonView>().RPC("RPC_Status_keywordRecognizer", RpcTarget.AllViaServer, Status_keywordRecognizer);
            }
        }
    }
    public void OnEnable()
    {
        #region SprachErkennung-StartAction

        // On copies this client does not own, the recognizer is stopped and the component disables
        // itself, so only the owner listens. No recognizer is built for these copies.
        if (transform.GetComponent<PhotonView>().IsMine == false)
        {
            if (keywordRecognizer2 != null)
            {
                if (keywordRecognizer2.IsRunning)
                {
                    keywordRecognizer2.Stop();
                }
            }
            transform.GetComponent<RadioStimmerkennung>().enabled = false;
            return;
        }
        int CountActions = actions.Count;


        #region Wörter ins KeyRecognizerWort hinzufügen
        foreach (string KeyWord in KeyWordListe)
        {
            if (KeyWordListe.Contains(KeyWord) == false)
            {
                keywordRecognizer2 = new KeywordRecognizer(actions.Keys.ToArray(), ConfidenceLevel.Low);
                keywordRecognizer2.OnPhraseRecognized += WortErkannt;
                keywordRecognizer2.Start();
            }
        }
        #endregion
        #region KeyRecognizerWort starten
        // A recognizer is built only when none exists yet, with a low confidence threshold and the
        // current action keys. WortErkannt is subscribed before Start; a later OnEnable reuses the
        // existing instance.
        if (keywordRecognizer2 == null)
        {
            keywordRecognizer2 = new KeywordRecognizer(actions.Keys.ToArray(), ConfidenceLevel.Low);
            keywordRecognizer2.OnPhraseRecognized += WortErkannt;
            keywordRecognizer2.Start();
            #endregion
        }
        #endregion
        #region Direkt am Anfang ausschalten
        StoppeStimmerkennung();

        #endregion
    }
    public void StarteStimmerkennung()
    {
        keywordRecognizer2.Start();
    }
    public void StoppeStimmerkennung()
    {
    }
    /// <summary>
    /// Disabling stops listening and clears the reply clip. This also runs when OnEnable disables a
    /// copy owned by another client, so GeistStimme must be assigned on every copy.
    /// </summary>
    void OnDisable()
    {
        StoppeStimmerkennung();
        if (keywordRecognizer2 != null)
        {
            keywordRecognizer2.Stop();
        }
        GeistStimme.Stop();
        GeistStimme.clip = null;
        StoppeStimmerkennung();
    }
    /// <summary>
    /// Runs the handler registered under the exact phrase text; a phrase with no entry throws
    /// KeyNotFoundException.
    /// </summary>
    public void SpracheBefehl(string Texttext)
    {
        actions[Texttext].Invoke();
    }

    /// <summary>
    /// Handles OnPhraseRecognized. Outside the MainMenu and MainMenuAfterStart scenes, the phrase's
    /// action runs only if four conditions hold: the ghost reacts to the ghost box, it is not
    /// destroyed, this player is listed as inside the house, and no reply is already playing.
    /// </summary>
    public void WortErkannt(PhraseRecognizedEventArgs Sprache)
    {
       
        AlleRadios = GameObject.FindGameObjectsWithTag("Radio");
        

        #region RadioKommentare
        if (SceneManager.GetActiveScene().name != "MainMenu")
        {
            if (SceneManager.GetActiveScene().name != "MainMenuAfterStart")
            {

                // Expects an object tagged Geist in the scene; if there is none, the GetComponent
                // call below throws.
                GameObject geistobjekt = GameObject.FindGameObjectWithTag("Geist");
                if (geistobjekt.transform.GetComponent<Geist>().ReagiertAufGhostBox == true &&
                    geistobjekt.transform.GetComponent<Geist>().Zerstört == false)
                {
                    // Players are matched by their PhotonView ViewID as text; for example, ViewID
                    // 1001 must appear in AlleSpielerImHaus as "1001".
                    if (geistobjekt.transform.GetComponent<Geist>().AlleSpielerImHaus.Contains(Spieler.transform.GetComponent<PhotonView>().ViewID.ToString()) && GeistStimme.isPlaying == false && actions[Sprache.text] != null)
                    {
                        if (actions.ContainsKey(Sprache.text)) { actions[Sprache.text].Invoke(); } else
                        {
                            keywordRecognizer2.Dispose();
                            keywordRecognizer2 = new KeywordRecognizer(actions.Keys.ToArray(), ConfidenceLevel.Low);
                            keywordRecognizer2.OnPhraseRecognized += WortErkannt;
                            SpracheBefehl(Sprache.text);
                        }
                     }
                }
            }
        }
        #endregion
    }
    #region Phrase Activations
    public void Ort()
    {
        int Zufall = UnityEngine.Random.Range(0, Radio_extern_obj.transform.GetComponent<RadioExtern>().A_Ort.Count);
    }
    /// <summary>
    /// The index arrives as an argument, so each client receiving the call plays the same clip
    /// instead of drawing its own. Zufall must lie between 0 and A_Ort.Count - 1, the range that
    /// Random.Range(0, Count) yields.
    /// </summary>
    [PunRPC]
    public void RPC_Ort(int Zufall)
    {
        #region ListRandomAuswahl
        GeistStimme.clip = Radio_extern_obj.transform.GetComponent<RadioExtern>().A_Ort[Zufall];
        #endregion
        GeistStimme.Play();
    }
    public void Alter_Radio()
    {
        int Zufall = UnityEngine.Random.Range(0, Radio_extern_obj.transform.GetComponent<RadioExtern>().A_Alter.Count);

       
    }
    /// <summary>
    /// Same pattern as RPC_Ort, using the A_Alter list.
    /// </summary>
    [PunRPC]
    public void RPC_Alter(int Zufall)
    {
        #region ListRandomAuswahl
        GeistStimme.clip = Radio_extern_obj.transform.GetComponent<RadioExtern>().A_Alter[Zufall];
        #endregion
        GeistStimme.Play();
    }
    public void Geschlecht_Radio()
    {
        int Zufall = UnityEngine.Random.Range(0, Radio_extern_obj.transform.GetComponent<RadioExtern>().A_Geschlecht.Count);

        
    }
    /// <summary>
    /// Same pattern as RPC_Ort, using the A_Geschlecht list.
    /// </summary>
    [PunRPC]
    public void RPC_Geschlecht_Radio(int Zufall)
    {
        #region ListRandomAuswahl
        GeistStimme.clip = Radio_extern_obj.transform.GetComponent<RadioExtern>().A_Geschlecht[Zufall];
        #endregion
        GeistStimme.Play();
    }
    public void FragtManNicht()
    {
        int Zufall = UnityEngine.Random.Range(0, Radio_extern_obj.transform.GetComponent<RadioExtern>().A_FragtManNicht.Count);

       
    }
    /// <summary>
    /// Same pattern as RPC_Ort, using the A_FragtManNicht list.
    /// </summary>
    [PunRPC]
    public void RPC_FragtManNicht(int Zufall)
    {
        #region ListRandomAuswahl
        GeistStimme.clip = Radio_extern_obj.transform.GetComponent<RadioExtern>().A_FragtManNicht[Zufall];
        #endregion
        GeistStimme.Play();
    }
    #endregion
    /// <summary>
    /// Before choosing a reply, clears CoolDown_ZerstoertLampen and sets BereitZumSchreien on the
    /// object tagged Geist, which must exist.
    /// </summary>
    public void GeistFragtZUrück()
    {
        GameObject geistobjekt = GameObject.FindGameObjectWithTag("Geist");

        geistobjekt.transform.GetComponent<Geist>().CoolDown_ZerstoertLampen = false;
        geistobjekt.transform.GetComponent<Geist>().BereitZumSchreien = true;
        int Zufall = UnityEngine.Random.Range(0, Radio_extern_obj.transform.GetComponent<RadioExtern>().A_GeistFragtZUrück.Count);
        
    }
    /// <summary>
    /// Same pattern as RPC_Ort, using the A_GeistFragtZUrück list.
    /// </summary>
    [PunRPC]
    public void RPC_GeistFragtZUrück(int Zufall)
    {
        #region ListRandomAuswahl
        GeistStimme.clip = Radio_extern_obj.transform.GetComponent<RadioExtern>().A_GeistFragtZUrück[Zufall];
        #endregion
        GeistStimme.Play();

    }




}
