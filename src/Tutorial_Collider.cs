using UnityEngine;
using UnityEngine.UI;

public class Tutorial_Collider : MonoBehaviour
{

    public GameObject Einzublenden;
    public GameObject Auszublenden;

    public GameObject TutorialObj;

    public int ZielStufe;


    // Referenz auf das Tutorial-Objekt wird im Start() gesucht.
    void Start()
    {
        TutorialObj = GameObject.Find("Tutorial");
    }


    // Welcher Teil der UI wird als nächstes eingeblendet? Welcher ausgeblendet? (Falls Kollisionspartner der Spieler ist.)
    void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Player")
        {
            Einzublenden.gameObject.SetActive(true);
            Auszublenden.gameObject.SetActive(false);
            // ZielStufe is the task this zone completes (1 trunk, 15 driver's door, 19 house). It
            // counts only while it is the current task, so re-entering a zone never skips ahead.
            if(TutorialObj && TutorialObj.transform.GetComponent<Tutorial>().AktuelleAufgabe == ZielStufe)
            {
                TutorialObj.transform.GetComponent<Tutorial>().AufgabeErledigt(ZielStufe);
            }
        }
    }
}
