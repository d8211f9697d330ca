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
            // Stufe is only ever raised, so re-entering an earlier trigger never moves the
            // tutorial back.
            if(TutorialObj.transform.GetComponent<Tutorial>().Stufe < ZielStufe)
            {
                TutorialObj.transform.GetComponent<Tutorial>().Stufe = ZielStufe;
            }
        }
    }
}
