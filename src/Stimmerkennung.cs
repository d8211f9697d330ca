/*
 * Listens for a fixed set of spoken Latin phrases through Unity's Windows KeywordRecognizer and
 * turns each recognized phrase into one step of a ghost exorcism. Beginn fills the actions
 * dictionary with phrase-to-handler pairs, builds the recognizer from its keys and subscribes
 * WortErkannt, which calls the matching handler while the GameObject is active. Each handler
 * flashes its line of the ExoBuch red for three seconds. Outside the menu and loading scenes, it
 * moves the Geist's Exorzismus_Stufe from n-1 to n, but only when the ghost is held in the
 * pentagram or the teleport conditions hold, so the phrases only count when spoken in order. Each
 * counted step also raises a per-ghost-type counter stored through DataToSave, capped at 30.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Windows.Speech;
using TMPro;
using System.Linq;
using UnityEngine.SceneManagement;

public class Stimmerkennung : MonoBehaviour
{
    /// <summary>
    /// Only read for its Teleport component's teleportiert flag, which is one of the three
    /// conditions for the teleport path in the handlers.
    /// </summary>
    public GameObject Spieler;
    /// <summary>
    /// Created in Beginn from the keys of actions and disposed in OnDestroy.
    /// </summary>
    public KeywordRecognizer keywordRecognizer;
    /// <summary>
    /// Maps the exact phrase text the recognizer reports to the handler for that exorcism step; its
    /// keys are also the recognizer's keyword list, so every recognized phrase has an entry.
    /// </summary>
    Dictionary<string, System.Action> actions = new Dictionary<string, System.Action>();

    public List<string> Exorzismus;
    /// <summary>
    /// The expected phrases in speaking order, filled by Beginn: three lines, then "amen".
    /// </summary>
    public List<string> ExorzismusSoll;
    public List<string> ExorzismusEntfernen;

    /// <summary>
    /// Either set in the inspector or found by the "Geist" tag in Update or in a handler, once a
    /// non-menu scene is active.
    /// </summary>
    public GameObject Geist;

    /// <summary>
    /// Set at the end of Beginn so that later calls skip the whole setup.
    /// </summary>
    public bool SpracherkennungEingerichtet;
    public string ZuErwartenderSatz;

    public double Prozent;
    public int Lesezeichen, vorherigesWort;

    public bool Part_1, Part_2, Part_3, Part_4, Part_5, Part_6, Part_7, Part_8, Fertig;

    // Start is called before the first frame update
    void Start()
    {
        // Beginn is public and guarded by SpracherkennungEingerichtet, so calling it again after
        // Start changes nothing unless the flag is cleared.
        Beginn();
    }

    public void Beginn()
    {
        if (SpracherkennungEingerichtet == false)
        {
            // Dictionary.Add throws on a duplicate key, so the entries are added only once, even
            // if setup runs again after the flag is reset.
            if (!actions.ContainsKey("amen"))
            {
                // "amen" maps to Ende, which performs the fourth and last step, stage 3 to 4.
                actions.Add("amen", Ende);

                actions.Add("exorcizamus te omnis immundus spiritus", ZeileErfolg1);
                actions.Add("omnis satanica potestas omnis incursio", ZeileErfolg2);
                actions.Add("omnis congregatio et secta diabolica", ZeileErfolg3);
            }
            
            ExorzismusSoll.Add("exorcizamus te omnis immundus spiritus");
            ExorzismusSoll.Add("omnis satanica potestas omnis incursio");
            ExorzismusSoll.Add("omnis congregatio et secta diabolica");
            ExorzismusSoll.Add("amen");

            // When assigned here, both fields refer to the same List object, so anything later
            // added to or removed from one also shows in the other.
            if (ExorzismusEntfernen.Count == 0)
            {
                ExorzismusEntfernen = ExorzismusSoll;
            }

            // This class sets it only here, to the first phrase.
            ZuErwartenderSatz = ExorzismusSoll[0];
     
            if (keywordRecognizer == null)
            {
                // ConfidenceLevel.Low is the lowest threshold the recognizer accepts, so a phrase
                // counts as recognized even when the match is uncertain.
                keywordRecognizer = new KeywordRecognizer(actions.Keys.ToArray(), ConfidenceLevel.Low);
            }
            
            else
            {
                if (keywordRecognizer.Keywords != actions.Keys.ToArray())
                {
                    keywordRecognizer = new KeywordRecognizer(actions.Keys.ToArray(), ConfidenceLevel.Low);
                }
            }

            // Subscribed after the instance is chosen, so the handler is attached to the
            // recognizer that is started next.
            keywordRecognizer.OnPhraseRecognized += WortErkannt;
            keywordRecognizer.Start();
     
            SpracherkennungEingerichtet = true;
        }
    }

    void OnDestroy()
    {
        // Releases the recognizer's native speech resources when the component is destroyed.
        keywordRecognizer.Dispose();
    }

    /// <summary>
    /// Needs a TextMeshPro component on the given part; true turns its text red, false turns it
    /// black.
    /// </summary>
    public void FarbeSchrift(GameObject Part, bool Farbe)
    {
        if (Farbe == true)
        {
            Part.transform.GetComponent<TextMeshPro>().color = Color.red;
        }

        else
        {
            Part.transform.GetComponent<TextMeshPro>().color = Color.black;
        }
    }

    /// <summary>
    /// Red, then three seconds of scaled game time, then black. If the same line is recognized
    /// again within three seconds, a second coroutine runs alongside, and the first turns the text
    /// black when its own wait ends.
    /// </summary>
    public IEnumerator WortErkanntFarbe(GameObject Part)
    {
        FarbeSchrift(Part, true);
        yield return new WaitForSeconds(3);
        FarbeSchrift(Part, false);
        yield return null;
    }

    /// <summary>
    /// Because the recognizer only knows the dictionary keys, Sprache.text is always one of them.
    /// While this object is inactive, phrases are still recognized but ignored.
    /// </summary>
    private void WortErkannt(PhraseRecognizedEventArgs Sprache)
    {
        if (gameObject.activeSelf == true)
        {
            actions[Sprache.text].Invoke();
        }
    }
    
    void OnEnable()
    {
        // Resets all four lines to black. Coroutines stop when the object is deactivated, and that
        // can leave a line red mid-flash. Part9 is the "amen" line.
        FarbeSchrift(transform.GetComponent<ExoBuch>().Part1, false);
        FarbeSchrift(transform.GetComponent<ExoBuch>().Part2, false);
        FarbeSchrift(transform.GetComponent<ExoBuch>().Part3, false);
        FarbeSchrift(transform.GetComponent<ExoBuch>().Part9, false);
    }

    void OnDisable()
    {
        // Same reset on disable, so the book never keeps a red line while hidden.
        FarbeSchrift(transform.GetComponent<ExoBuch>().Part1, false);
        FarbeSchrift(transform.GetComponent<ExoBuch>().Part2, false);
        FarbeSchrift(transform.GetComponent<ExoBuch>().Part3, false);
        FarbeSchrift(transform.GetComponent<ExoBuch>().Part9, false);
    }

    public void Forward()
    {
    }

    /// <summary>
    /// Each of the five ghost types listed has its own saved counter, read as a string with default
    /// "0" and parsed. If it is below 30, one is added and the result saved. Example: "29" becomes
    /// "30"; at "30" nothing changes. Other types change nothing, and int.Parse throws if a stored
    /// value is not an integer.
    /// </summary>
    public void ErfahrungExperte()
    {
        if (Geist.transform.GetComponent<Geist>().Geist_Typ == "Nonne")
        {
            if (int.Parse(DataToSave.Load("Experte_Nonne", "0")) < 30)
            {
                int z = int.Parse(DataToSave.Load("Experte_Nonne", "0"));
                z += 1;
                DataToSave.Save("Experte_Nonne", z.ToString());
            }
        }
        if (Geist.transform.GetComponent<Geist>().Geist_Typ == "Dämon")
        {
            if (int.Parse(DataToSave.Load("Experte_Demon", "0")) < 30)
            {
                int z = int.Parse(DataToSave.Load("Experte_Demon", "0"));
                z += 1;
                DataToSave.Save("Experte_Demon", z.ToString());
            }
        }
        if (Geist.transform.GetComponent<Geist>().Geist_Typ == "Nachtmahr")
        {
            if (int.Parse(DataToSave.Load("Experte_Nachtmahr", "0")) < 30)
            {
                int z = int.Parse(DataToSave.Load("Experte_Nachtmahr", "0"));
                z += 1;
                DataToSave.Save("Experte_Nachtmahr", z.ToString());
            }
        }
        if (Geist.transform.GetComponent<Geist>().Geist_Typ == "Banshee")
        {
            if (int.Parse(DataToSave.Load("Experte_Banshee", "0")) < 30)
            {
                int z = int.Parse(DataToSave.Load("Experte_Banshee", "0"));
                z += 1;
                DataToSave.Save("Experte_Banshee", z.ToString());
            }
        }
        if (Geist.transform.GetComponent<Geist>().Geist_Typ == "Baba Yaga")
        {
            if (int.Parse(DataToSave.Load("Experte_BabaYaga", "0")) < 30)
            {
                int z = int.Parse(DataToSave.Load("Experte_BabaYaga", "0"));
                z += 1;
                DataToSave.Save("Experte_BabaYaga", z.ToString());
            }
        }
    }

    public void ZeileErfolg1()
    {
        // The flash starts before any scene or ghost check, so the line turns red even in the menu
        // scenes.
        StartCoroutine(WortErkanntFarbe(transform.GetComponent<ExoBuch>().Part1));

        // The three nested checks leave out the menu and loading scenes, where no ghost is
        // expected; only the flash happens there.
        if (SceneManager.GetActiveScene().name != "MainMenu")
        {
            if (SceneManager.GetActiveScene().name != "Loading")
            {
                if (SceneManager.GetActiveScene().name != "MainMenuAfterStart")
                {
                    // The tag lookup is only made while no ghost is assigned.
                    if (Geist == null)
                    {
                        Geist = GameObject.FindGameObjectWithTag("Geist");
                    }

                    // With Exo set, the pentagram path is tried first and the teleport path is the
                    // alternative; without it, only the teleport path applies.
                    if (Geist.transform.GetComponent<Geist>().Exo == true)
                    {
                        // Stage 0 means no line has counted yet. Example: ghost trapped and stage
                        // 0 gives Exorzismus(1); at stage 1 or higher, saying the first line again
                        // does nothing.
                        if (Geist.transform.GetComponent<Geist>().ImPentaGefangen == true && Geist.transform.GetComponent<Geist>().Exorzismus_Stufe == 0)
                        {
                            Geist.transform.GetComponent<Geist>().Exorzismus(1);
                            ErfahrungExperte();
                        }

                        // Only when the pentagram check did not apply. Exorzismus sends an RPC, so
                        // the stage read here would still be the old one.
                        else if (Geist.transform.GetComponent<Geist>().BereitsTeleportiert == true && Geist.transform.GetComponent<Geist>().ExoNachTeleport == true && Spieler.transform.GetComponent<Teleport>().teleportiert == true)
                        {
                            if (Geist.transform.GetComponent<Geist>().Exorzismus_Stufe == 0)
                            {
                                Geist.transform.GetComponent<Geist>().Exorzismus(1);
                                ErfahrungExperte();
                            }
                        }
                    }

                    else
                    {
                        // All three must hold: the ghost was already teleported, it allows an
                        // exorcism after teleport, and the player's Teleport reports a teleport.
                        if (Geist.transform.GetComponent<Geist>().BereitsTeleportiert == true && Geist.transform.GetComponent<Geist>().ExoNachTeleport == true && Spieler.transform.GetComponent<Teleport>().teleportiert == true)
                        {
                            if (Geist.transform.GetComponent<Geist>().Exorzismus_Stufe == 0)
                            {
                                Geist.transform.GetComponent<Geist>().Exorzismus(1);
                                ErfahrungExperte();
                            }
                        }
                    }
                }
            }
        }
    }

    public void ZeileErfolg2()
    {
        // Second line: requires stage 1 and advances to 2, so it only counts after the first line
        // has counted.
        StartCoroutine(WortErkanntFarbe(transform.GetComponent<ExoBuch>().Part2));

        if (SceneManager.GetActiveScene().name != "MainMenu")
        {
            if (SceneManager.GetActiveScene().name != "Loading")
            {
                if (SceneManager.GetActiveScene().name != "MainMenuAfterStart")
                {
                    if (Geist == null)
                    {
                        Geist = GameObject.FindGameObjectWithTag("Geist");
                    }

                    if (Geist.transform.GetComponent<Geist>().Exo == true)
                    {
                        // Stage 1 is required, so this line cannot skip ahead of the first one.
                        if (Geist.transform.GetComponent<Geist>().ImPentaGefangen == true && Geist.transform.GetComponent<Geist>().Exorzismus_Stufe == 1)
                        {
                            Geist.transform.GetComponent<Geist>().Exorzismus(2);
                            ErfahrungExperte();
                        }

                        else if (Geist.transform.GetComponent<Geist>().BereitsTeleportiert == true && Geist.transform.GetComponent<Geist>().ExoNachTeleport == true && Spieler.transform.GetComponent<Teleport>().teleportiert == true)
                        {
                            if (Geist.transform.GetComponent<Geist>().Exorzismus_Stufe == 1)
                            {
                                Geist.transform.GetComponent<Geist>().Exorzismus(2);
                                ErfahrungExperte();
                            }
                        }
                    }
                    
                    else
                    {
                        // Same teleport conditions as the first line, checked against stage 1.
                        if (Geist.transform.GetComponent<Geist>().BereitsTeleportiert == true && Geist.transform.GetComponent<Geist>().ExoNachTeleport == true && Spieler.transform.GetComponent<Teleport>().teleportiert == true)
                        {
                            if (Geist.transform.GetComponent<Geist>().Exorzismus_Stufe == 1)
                            {
                                Geist.transform.GetComponent<Geist>().Exorzismus(2);
                                ErfahrungExperte();
                            }
                        }
                    }
                }
            }
        }
    }

    public void ZeileErfolg3()
    {
        // Third line: requires stage 2 and advances to 3.
        StartCoroutine(WortErkanntFarbe(transform.GetComponent<ExoBuch>().Part3));

        if (SceneManager.GetActiveScene().name != "MainMenu")
        {
            if (SceneManager.GetActiveScene().name != "Loading")
            {
                if (SceneManager.GetActiveScene().name != "MainMenuAfterStart")
                {
                    if (Geist == null)
                    {
                        Geist = GameObject.FindGameObjectWithTag("Geist");
                    }

                    if (Geist.transform.GetComponent<Geist>().Exo == true)
                    {
                        // Stage 2 is required, so the lines must have counted in order 1, 2, 3.
                        if (Geist.transform.GetComponent<Geist>().ImPentaGefangen == true && Geist.transform.GetComponent<Geist>().Exorzismus_Stufe == 2)
                        {
                            Geist.transform.GetComponent<Geist>().Exorzismus(3);
                            ErfahrungExperte();
                        }

                        else if (Geist.transform.GetComponent<Geist>().BereitsTeleportiert == true && Geist.transform.GetComponent<Geist>().ExoNachTeleport == true && Spieler.transform.GetComponent<Teleport>().teleportiert == true)
                        {
                            if (Geist.transform.GetComponent<Geist>().Exorzismus_Stufe == 2)
                            {
                                Geist.transform.GetComponent<Geist>().Exorzismus(3);
                                ErfahrungExperte();
                            }
                        }
                    }
                    
                    else
                    {
                        // Same teleport conditions, checked against stage 2.
                        if (Geist.transform.GetComponent<Geist>().BereitsTeleportiert == true && Geist.transform.GetComponent<Geist>().ExoNachTeleport == true && Spieler.transform.GetComponent<Teleport>().teleportiert == true)
                        {
                            if (Geist.transform.GetComponent<Geist>().Exorzismus_Stufe == 2)
                            {
                                Geist.transform.GetComponent<Geist>().Exorzismus(3);
                                ErfahrungExperte();
                            }
                        }
                    }
                }
            }
        }
    }

    public void ZeileErfolg4()
    {
    }

    public void ZeileErfolg5()
    {
    }

    public void ZeileErfolg6()
    {
    }

    public void ZeileErfolg7()
    {
    }

    public void ZeileErfolg8()
    {
    }

    public void GeistHier()
    {
    }

    public void Restart()
    {
    }

    public void Ende()
    {
        // Part9 is the book line for "amen", flashed just as the three numbered lines are.
        StartCoroutine(WortErkanntFarbe(transform.GetComponent<ExoBuch>().Part9));

        if (SceneManager.GetActiveScene().name != "MainMenu")
        {
            if (SceneManager.GetActiveScene().name != "Loading")
            {
                if (SceneManager.GetActiveScene().name != "MainMenuAfterStart")
                {
                    if (Geist == null)
                    {
                        Geist = GameObject.FindGameObjectWithTag("Geist");
                    }

                    if (Geist.transform.GetComponent<Geist>().Exo == true)
                    {
                        // Final step: only a ghost at stage 3, after all three lines have counted,
                        // is moved to stage 4.
                        if (Geist.transform.GetComponent<Geist>().ImPentaGefangen == true && Geist.transform.GetComponent<Geist>().Exorzismus_Stufe == 3)
                        {
                            Geist.transform.GetComponent<Geist>().Exorzismus(4);
                            ErfahrungExperte();
                        }

                        else if (Geist.transform.GetComponent<Geist>().BereitsTeleportiert == true && Geist.transform.GetComponent<Geist>().ExoNachTeleport == true && Spieler.transform.GetComponent<Teleport>().teleportiert == true)
                        {
                            if (Geist.transform.GetComponent<Geist>().Exorzismus_Stufe == 3)
                            {
                                Geist.transform.GetComponent<Geist>().Exorzismus(4);
                                ErfahrungExperte();
                            }
                        }
                    }
                    
                    else
                    {
                        // Same teleport conditions as the other handlers, checked against stage 3.
                        if (Geist.transform.GetComponent<Geist>().BereitsTeleportiert == true && Geist.transform.GetComponent<Geist>().ExoNachTeleport == true && Spieler.transform.GetComponent<Teleport>().teleportiert == true)
                        {
                            if (Geist.transform.GetComponent<Geist>().Exorzismus_Stufe == 3)
                            {
                                Geist.transform.GetComponent<Geist>().Exorzismus(4);
                                ErfahrungExperte();
                            }
                        }
                    }
                }
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        // While no ghost is known and the scene is not a menu or loading scene, the tag lookup
        // runs every frame until an object tagged "Geist" exists.
        if (Geist == null)
        {
            if (SceneManager.GetActiveScene().name != "MainMenu")
            {
                if (SceneManager.GetActiveScene().name != "Loading")
                {
                    if (SceneManager.GetActiveScene().name != "MainMenuAfterStart")
                    {
                        Geist = GameObject.FindGameObjectWithTag("Geist");
                    }
                }
            }
        }
    }
}
