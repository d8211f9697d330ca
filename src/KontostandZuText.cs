using UnityEngine;

public class KontostandZuText : MonoBehaviour
{
   // Start is called before the first frame update
    void Start()
    {
        // Set once in Start, so later balance changes are not shown here.
        transform.GetComponent<UnityEngine.UI.Text>().text = DataToSave.Load("Geld", "700");
    }
}
