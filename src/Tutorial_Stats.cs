/*
 * Each time its object is enabled, completes task 13 when Parent is named "Stats", or task 12 when
 * it is "Beweise", if that task is current; the outer check skips this once the tutorial object is
 * gone or finished.
 */
using UnityEngine;

public class Tutorial_Stats : MonoBehaviour
{
    public GameObject Parent;

    // Wenn das Script eingeblendet wird, wird das Tutorial weiter geführt.
    private void OnEnable()
    {
        if (GameObject.Find("Tutorial") && (GameObject.Find("Tutorial").transform.GetComponent<Tutorial>().AktuelleAufgabe <= GameObject.Find("Tutorial").transform.GetComponent<Tutorial>().AufgabenDic.Count))
        {
            if(Parent.name == "Stats" && GameObject.Find("Tutorial").transform.GetComponent<Tutorial>().AktuelleAufgabe == 13)
            {
                GameObject.Find("Tutorial").transform.GetComponent<Tutorial>().AufgabeErledigt(13);
            }
            if (Parent.name == "Beweise" && GameObject.Find("Tutorial").transform.GetComponent<Tutorial>().AktuelleAufgabe == 12)
            {
                GameObject.Find("Tutorial").transform.GetComponent<Tutorial>().AufgabeErledigt(12);
            }
        }
    }
}
