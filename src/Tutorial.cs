/*
 * Drives the tutorial as a numbered task list. Start reads the saved completion flag and either
 * fills AufgabenDic with tasks 1 to 20 and sets task 1, or removes the object. Other scripts
 * report progress through AufgabeErledigt, which may open a hint, records the task and always
 * moves AktuelleAufgabe forward by one. Update translates the task text again whenever the task or
 * the language changes, closes hints on Space, keeps only tasks 19 and 20 alive in a "Haus" scene,
 * and shows the end message once the current task passes the dictionary's count.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Tutorial : MonoBehaviour
{

    /// <summary>
    /// True only when the stored completion flag is "0"; Start uses it to decide whether the task
    /// list is built at all.
    /// </summary>
    public bool Tutorial_An;
    /// <summary>
    /// Tutorial_Kaufen moves this from 3 to 4 for its "Tut" entry.
    /// </summary>
    public int Stufe;

    public Animator Anim;

    /// <summary>
    /// Key of the shown task in AufgabenDic, starting at 1; a value above AufgabenDic.Count (21
    /// after task 20) means the tutorial is finished.
    /// </summary>
    public int AktuelleAufgabe;

    /// <summary>
    /// While this differs from AktuelleAufgabe, Update translates the current task once and copies
    /// the task number here.
    /// </summary>
    public int Aufgabe_Buffer;
    /// <summary>
    /// Completed task numbers, each stored once even if a task is reported again.
    /// </summary>
    public List<int> Aufgaben_Erledigt;

    /// <summary>
    /// Task texts keyed 1 to 20, filled only in Start and only when the tutorial is on; it stays
    /// empty otherwise.
    /// </summary>
    public Dictionary<int, string> AufgabenDic = new Dictionary<int, string>();

    public Text AufgabeAufDisplay;
    public Text HinweisAufDisplay;
    /// <summary>
    /// While true the hint box is up: Space closes it, and both task text updates and the end
    /// message wait.
    /// </summary>
    public bool HinweisAktiv;
    public GameObject HinweisBG;

    public GameObject SprachObj;
    /// <summary>
    /// Language last seen on SprachObj's spracheinstellungen; a change starts a new translation of
    /// the task text.
    /// </summary>
    public string Sprache_Buffer;

    /// <summary>
    /// Object tagged "Geist" in a "Haus" scene whose AggroLevel is capped during task 20.
    /// </summary>
    public GameObject Kreatur;

    // Dieses Script stellt das gesamte Tutorial dar.



    // Wird aufgerufen, wenn eine Aufgabe abgeschlossen ist.
    public void AufgabeErledigt(int Aufgabe)
    {
        // Anim is optional; when set it gets the "Geschafft" trigger for every completed task.
        if (Anim != null)
        {
            Anim.SetTrigger("Geschafft");
        }
        
        // A finished task may open a hint about what follows: tasks 11, 12, 13, 16, 17 and 19 each
        // start TutorialZusatzHinweis with their own text.
        if(Aufgabe == 11)
        {
            StartCoroutine(TutorialZusatzHinweis("The green bookmarks on the left explain the items and tools. \nOn the right you will find all the important information about the creatures on the red bookmarks. \nBelow you will find the evidence page and the statistics. \nPress Space to continue the tutorial"));
        }

        if (Aufgabe == 13)
        {
            StartCoroutine(TutorialZusatzHinweis("In MetaPhysical you can specialize in certain creatures. On the left side you will find the explanation of our expert system. \nOn the right you will find a summary of your expert points and victories over creatures. \nOn the bottom right you will find your current level and your experience points. The higher your level, the more items you will unlock in the purchase menu. \nPress Space to continue the tutorial."));
        }

        if (Aufgabe == 12)
        {
            StartCoroutine(TutorialZusatzHinweis("For certain creatures you have to find out a name to defeat them. On the left side you will find an explanation. During a mission you will also find a list of all possible names on this page and you can enter the corresponding names. \nOn the right side you will find all possible evidence. For example, if you find out that the creature can be located by an EMF device, you can click on it here and see by the red bookmarks which creatures are still possible. With another click on a piece of evidence, you can also exclude the corresponding evidence. In the dropdown menu you will find a list of possible creatures. \nTip: Don't forget to log the creature into the dropdown menu during a mission before you finish the mission. \nPress Space to continue the tutorial."));
        }

        if (Aufgabe == 16)
        {
            StartCoroutine(TutorialZusatzHinweis("When you are ready, you can choose a mission in this newspaper. With the missions you will always find a photo of the map. \nIn the bottom left corner you can also adjust the difficulty level. The higher the difficulty level, the higher the money and your experience points, if you can find out what creature it is or even defeat it. \nAs in the all other magazines, you can flip through the paper. \nPress Space to continue the tutorial."));
        }

        if (Aufgabe == 17)
        {
            StartCoroutine(TutorialZusatzHinweis("Normally, you would choose a mission from the newspaper. However, we have also prepared a safe introductory mission for you. \nPress Space to continue the tutorial."));
        }
        // Task 18 is completed from the Space handler in Update and launches the intro mission
        // right away.
        if(Aufgabe == 18)
        {
            StarteIntroMission();
        }

        if (Aufgabe == 19)
        {
            StartCoroutine(TutorialZusatzHinweis("In the house you will find 5 pieces of paper. If three of the notes contain the same name, you know which grave to light. Note that you can open some drawers. \nNow go through the house with your items and collect evidence. When the EMF device goes off, log this in the journal on the evidence page. When you are sure which creature it is, you can get the tools from the trunk and light the correct grave in the backyard. \nUse the journal if you need further help. \nWhen you have lit the grave, finish the mission by opening the pause menu and clicking Finish Mission there. \nPress Space to continue the tutorial."));
        }

        // Update reports task 20 once the player is back outside a "Haus" scene; the stored flag
        // then keeps Start from building the tutorial again.
        if(Aufgabe == 20)
        {
            // Tutorial ist Abgeschlossen! Flag wird für den Nutzer gespeichert.
            DataToSave.Save("Tutorial_Abgeschlossen", "1");
        }

        // The list keeps each number once, but the counter below moves on whatever number was
        // passed, so callers first check that their task is the current one.
        if (!Aufgaben_Erledigt.Contains(Aufgabe))
        {
            Aufgaben_Erledigt.Add(Aufgabe);
        }
        AktuelleAufgabe++;
    }



    // Wird aufgrufen, falls der Spieler das Tutorial überspringen möchte.
    public void SkipTutorial()
    {
        // Skipping stores the same flag as finishing task 20, so the next Start removes the
        // tutorial instead of setting it up.
        AufgabeAufDisplay.text = "You skipped the tutorial.";
        DataToSave.Save("Tutorial_Abgeschlossen", "1");
        StartCoroutine(TutorialAusblenden());
    }



    // Überprüft, ob das Tutorial bereits abgeschlossen ist.
    void Start()
    {
        // Any stored value other than "0" counts as completed; SkipTutorial and task 20 both store
        // "1".
        if (DataToSave.Load("Tutorial_Abgeschlossen", "0") == "0")
        {
            Tutorial_An = true;
        }
        else
        {
            Tutorial_An = false;
        }

        // Falls das Tutorial noch nicht abgeschlossen ist, Aufgaben-Dictionary wird definiert.
        if (Tutorial_An)
        {
            // Einkaufsaufrag 1
            AufgabenDic.Add(1, "Go to the trunk");
            AufgabenDic.Add(2, "Click on the magazine in the trunk");
            AufgabenDic.Add(3, "Buy a flashlight");
            AufgabenDic.Add(4, "Buy a package of salt");
            AufgabenDic.Add(5, "Buy a shovel");
            AufgabenDic.Add(6, "Buy a can of gasoline");
            AufgabenDic.Add(7, "Buy a lighter");
            AufgabenDic.Add(8, "Buy an EMF device");
            AufgabenDic.Add(9, "Buy a thermometer");
            AufgabenDic.Add(10, "Press ESC to exit the buying menu");

            // Journal-Aufgabe 2
            AufgabenDic.Add(11, "Press J to open the journal");
            AufgabenDic.Add(12, "Click on the Evidence bookmark");
            AufgabenDic.Add(13, "Click on the Statistics bookmark");
            AufgabenDic.Add(14, "Press ESC to exit the journal");

            // Levelauswahl Aufgabe 3
            AufgabenDic.Add(15, "Go to the driver's door");
            AufgabenDic.Add(16, "Click on the window");
            AufgabenDic.Add(17, "Choose a mission and start it");

            // Übergang zur Intro-Mission.
            AufgabenDic.Add(18, "Press Space to start the introduction mission");

            // Intro-Mission:
            AufgabenDic.Add(19, "Pick up the purchased items and enter the house");
            AufgabenDic.Add(20, "Complete the mission. The creature cannot harm you during this mission");

            // Task 1 is the first key in AufgabenDic and the first one shown.
            AktuelleAufgabe = 1;

        }
        else
        {
            Destroy(gameObject);
            // Destroy waits for the frame's end; Update would meanwhile look up task 0 of the empty list.
            enabled = false;
        }
    }



    // Blendet Text im Display des Spielers ein.
    public IEnumerator TutorialZusatzHinweis(string Hinweis)
    {
        // The box is emptied first, then the translation coroutine is handed the Text to fill.
        HinweisAufDisplay.text = "";
        StartCoroutine(transform.GetComponent<deepl_integration>().TranslateString(Hinweis, HinweisAufDisplay));

        // The flag turns true only after every Update of this frame has run, so a Space press in
        // the same frame cannot close the new hint, and Update can still refresh the task text
        // once.
        yield return (new WaitForEndOfFrame());
        HinweisAktiv = true;
        // After one second every two-character sequence backslash-n in the shown text is turned
        // into a real line break.
        yield return (new WaitForSeconds(1f));
        if (HinweisAufDisplay.text.Contains("\\n"))
        {
            string replacementText = HinweisAufDisplay.text.Replace("\\n", "\n");
            HinweisAufDisplay.text = replacementText;
        }
        // If Space closed the hint during that second, HinweisAktiv is false and the background
        // stays hidden.
        if (HinweisAktiv)
        {
            HinweisBG.SetActive(true);
        }
    }



    // Mitteilung für das Ende des Tutorials.
    public IEnumerator LetzteAufgabe()
    {
        // Sets only HinweisAktiv, which holds back task text updates and the end message in Update
        // until Space clears it.
        HinweisAktiv = true;
        yield return (new WaitForSeconds(1f));
    }



    // Blendet das Tutorial nach kurzer Wartezeit aus.
    public IEnumerator TutorialAusblenden()
    {
        // The skip or end message stays visible for these three seconds before the object goes.
        yield return (new WaitForSeconds(3f));
        Destroy(gameObject);
    }



    // Übersetzt Strings.
    public void Sprachen()
    {
        // AufgabenDic has keys 1 to 20 only; Update calls this only while AktuelleAufgabe is
        // within the count, since a missing key throws.
        Debug.Log("Tutorial Aufgabe übersetze: " + AufgabenDic[AktuelleAufgabe]);
        StartCoroutine(transform.GetComponent<deepl_integration>().TranslateString(AufgabenDic[AktuelleAufgabe], AufgabeAufDisplay));
    }



    // Startet die Introduction Mission im Tutorial.
    public void StarteIntroMission()
    {
        // The level picker on "Levelauswahl" is set up as if the player chose type 1 and level
        // "Haus1", with this object as the selected overlay while
        // GeschlechtAnpassenFuerGeistCreator and GeistCreator.SucheExtern run.
        GameObject.Find("Levelauswahl").transform.GetComponent<ZeitungLevelAuswahl>().AusgewählesOverlay = gameObject;
        GameObject.Find("Levelauswahl").transform.GetComponent<ZeitungLevelAuswahl>().AusgewählterTyp = 1;
        GameObject.Find("Levelauswahl").transform.GetComponent<ZeitungLevelAuswahl>().AusgewähltesLVL = "Haus1";
        GameObject.Find("Levelauswahl").transform.GetComponent<ZeitungLevelAuswahl>().GeschlechtAnpassenFuerGeistCreator();
        GameObject.Find("GeistCreator").transform.GetComponent<GeistCreator>().SucheExtern();

        // A fresh empty GameObject then replaces this object as the selected overlay before the
        // mission start is put off to the end of the frame.
        GameObject GegeneinzweifelnJapan = new GameObject();
        GameObject.Find("Levelauswahl").transform.GetComponent<ZeitungLevelAuswahl>().AusgewählesOverlay = GegeneinzweifelnJapan;
        StartCoroutine(StarteMissionNachEndeDesFrames());
    }



    // Startet die Introduction Mission im Tutorial. Ruft sich nach dem Ende des aktuellen Frames auf.
    public IEnumerator StarteMissionNachEndeDesFrames()
    {
        // Waits for the end of the frame in which StarteIntroMission ran, then calls
        // ZeitungLevelLos.StarteLVL before PhotonLobby.MissionStarten.
        yield return new WaitForEndOfFrame();
        GameObject.Find("Levelauswahl").transform.GetComponent<ZeitungLevelAuswahl>().GogogoOV.transform.GetComponent<ZeitungLevelLos>().StarteLVL();
        GameObject.Find("PhotonNetzwerk").transform.GetComponent<PhotonLobby>().MissionStarten();
    }



    // permanenter abruf
    void Update()
    {
        // Any scene whose name contains "Haus" counts as a mission scene here.
        if (SceneManager.GetActiveScene().name.Contains("Haus"))
        {

            // Because of the else-if, the aggro cap starts on the frame after the creature is
            // found.
            if (Kreatur == null)
            {
                Kreatur = GameObject.FindGameObjectWithTag("Geist");
            }
            
            else if(AktuelleAufgabe == 20)
            {
                // During task 20 any AggroLevel of 90 or more is set back to 90 every frame, so
                // 97.5 becomes 90, while lower values stay as they are.
                if(Kreatur.transform.GetComponent<Geist>().AggroLevel >= 90f)
                {
                    Kreatur.transform.GetComponent<Geist>().AggroLevel = 90f;
                }
            }
            
            // Tasks 19 and 20 belong to the intro mission; with task 19 current, the
            // Tutorial_Collider with ZielStufe 19 moves it on to 20.
            if (AktuelleAufgabe != 19 && AktuelleAufgabe != 20)
            {
                // Falls die Aufgabe nicht zur Introduction Mission gehört, wird Tutorial-Objekt gelöscht.
                Destroy(gameObject);
            }
        }
        else
        {
            // Falls es die letzte Aufgabe war und der Spieler die Mission bereits verlassen hat, wird folgendes ausgeführt.
            if (AktuelleAufgabe == 20)
            {
                // Example: back outside with task 20 current, the flag is saved and the counter
                // becomes 21, above the count of 20, so the end message follows.
                AufgabeErledigt(20);
            }
        }


        // Schneller Skip
        if (Input.GetKeyDown(KeyCode.Delete))
        {
            // Delete skips the tutorial at any task.
            SkipTutorial();
        }

        // Objekt-Referenz-Update.
        if (SprachObj == null)
        {
            // Looked up by name each frame until found; the language check below reads it.
            SprachObj = GameObject.Find("Spracheinstellungen");
        }

        // Obere Tutorial Text-Box wird ausgeblendet, falls der Spieler Space drückt und gerade ein Text angezeigt wird.
        if (HinweisAktiv && Input.GetKeyDown(KeyCode.Space))
        {
            // Closing a hint clears its text and background; on tasks 17 and 18 the same press
            // also completes the task.
            HinweisAufDisplay.text = "";
            HinweisBG.SetActive(false);
            HinweisAktiv = false;

            // Task 18 is checked before 17: once 17 completes the counter is 18, but that check
            // has already run, so one press never completes both.
            if(AktuelleAufgabe == 18)
            {
                AufgabeErledigt(18);
            }
            if (AktuelleAufgabe == 17)
            {
                AufgabeErledigt(17);
            }
        }

        // Falls die globale Sprach-Einstellung geändert wird, processed das Tutorial dies und wechselt die Sprache aller Texte.
        if (AktuelleAufgabe <= AufgabenDic.Count)
        {
            // The task text is translated once per new task and only while no hint covers it; a
            // task change made while a hint is open is picked up after Space closes it.
            if (Aufgabe_Buffer != AktuelleAufgabe && !HinweisAktiv)
            {
                Aufgabe_Buffer = AktuelleAufgabe;
                Sprachen();
            }

            // Comparing against the stored language means a switch translates the current task
            // again, once.
            if (Sprache_Buffer != SprachObj.transform.GetComponent<spracheinstellungen>().Sprache)
            {
                Sprache_Buffer = SprachObj.transform.GetComponent<spracheinstellungen>().Sprache;
                Sprachen();
            }
        }
        else
        {
            // Past the last task the end message appears only after any open hint is closed;
            // TutorialAusblenden then removes the object three seconds later.
            if (!HinweisAktiv)
            {
                AufgabeAufDisplay.text = "Congratulations! You have completed the tutorial!";
                StartCoroutine(TutorialAusblenden());
            }
        }

    }
}
