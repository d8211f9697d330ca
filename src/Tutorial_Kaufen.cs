/*
 * Tracks the tutorial's shopping list, each instance taking a role chosen by Einzukaufen. An item
 * entry ("Taschenlampe", "EMF", "Thermo", "Benzin", "Feuerzeug") watches its count on the Shop's
 * Kaufen component; once the item is bought it strikes through its text, hides its first child and
 * adds one to gekauft on its grandparent's Tutorial_Kaufen. The "Nüscht" entry waits for five
 * purchases, swaps the UI panels and completes the purchase tasks, while "Tut" moves the
 * tutorial's Stufe from 3 to 4. Every instance destroys itself once Tut is gone.
 */
using UnityEngine;
using TMPro;

public class Tutorial_Kaufen : MonoBehaviour
{

    public bool TutorialImGange;

    public GameObject Shop;
    public bool Eingekauft;
    public string Einzukaufen;
    public TMP_Text TM;

    public int gekauft;

    public GameObject Einzublenden;
    public GameObject Auszublenden;

    public GameObject Tut;

    public bool EinkaufenTutAbgeschlossen;



    // Wird für den Anfang aufgerufen.
    void Start()
    {
        
    }

    // Wird permanent aufgerufen.
    void Update()
    {

        // Überprüfung, ob Tutorial im Gange ist.
        if (Tut)
        {
            TutorialImGange = true;
        }
        else
        {
            TutorialImGange = false;
            // Destroy waits for the frame's end, but with TutorialImGange false the rest of this
            // Update is skipped.
            Destroy(gameObject);
        }

        // Falls Tutorial im Gange ist.
        if (TutorialImGange)
        {
            if(Einzukaufen == "Tut")
            {
                if (!EinkaufenTutAbgeschlossen && Tut.transform.GetComponent<Tutorial>().Stufe == 3)
                {
                    Tut.transform.GetComponent<Tutorial>().Stufe = 4;
                    EinkaufenTutAbgeschlossen = true;
                }
            }

            // Falls alle Dinge eingekauft worden sind.
            if (Einzukaufen == "Nüscht" && gekauft >= 5)
            {
                if(!Einzublenden.activeSelf)
                {
                    Einzublenden.SetActive(true);
                }
                if(Auszublenden.activeSelf)
                {
                    Auszublenden.SetActive(false);
                }

                // Completes the purchase tasks 3 to 9 once, so task 10 becomes current.
                if (!EinkaufenTutAbgeschlossen && Tut.transform.GetComponent<Tutorial>().AktuelleAufgabe >= 3)
                {
                    // Example: with task 3 current the loop completes 3 through 9 in turn, leaving
                    // task 10; tasks 4 and 5 are completed too, though no item check here covers
                    // salt or shovel.
                    while (Tut.transform.GetComponent<Tutorial>().AktuelleAufgabe <= 9)
                    {
                        Tut.transform.GetComponent<Tutorial>().AufgabeErledigt(Tut.transform.GetComponent<Tutorial>().AktuelleAufgabe);
                    }
                    EinkaufenTutAbgeschlossen = true;
                }
            }

            // Falls die für die Aufgabe benötigten Dinge eingekauft werden.
            if (Einzukaufen == "Taschenlampe" && Shop.transform.GetComponent<Kaufen>().Anzahl_TL >= 1 && !Eingekauft)
            {
                // Eingekauft latches, so later count changes do not undo it.
                Eingekauft = true;
            }
            if (Einzukaufen == "EMF" && Shop.transform.GetComponent<Kaufen>().Anzahl_EMF >= 1 && !Eingekauft)
            {
                Eingekauft = true;
            }
            if (Einzukaufen == "Thermo" && Shop.transform.GetComponent<Kaufen>().Anzahl_Thermo >= 1 && !Eingekauft)
            {
                Eingekauft = true;
            }
            if (Einzukaufen == "Benzin" && Shop.transform.GetComponent<Kaufen>().Anzahl_Benzin >= 1 && !Eingekauft)
            {
                Eingekauft = true;
            }
            if (Einzukaufen == "Feuerzeug" && Shop.transform.GetComponent<Kaufen>().Anzahl_FZ >= 1 && !Eingekauft)
            {
                Eingekauft = true;
            }

            // Falls eingekauft worden ist.
            if (Eingekauft && TM.fontStyle != FontStyles.Strikethrough)
            {
                TM.fontStyle = FontStyles.Strikethrough;
                // Deaktiviert den grauen Hintergrund falls man eingekauft hat.
                gameObject.transform.GetChild(0).gameObject.SetActive(false);

                transform.parent.parent.transform.GetComponent<Tutorial_Kaufen>().gekauft = transform.parent.parent.transform.GetComponent<Tutorial_Kaufen>().gekauft + 1;
            }
        }
    }
}
