/*
 * Shows the first child while the Demo component on BuchContoller is on page 24 or later, except
 * pages 42 and 43, and hides it otherwise.
 */
using UnityEngine;

public class AusblendenWennKeineKreatur : MonoBehaviour
{
    public GameObject BuchContoller;
    void Update()
    {
        // Page 30 shows the child, while pages 10, 42 and 43 hide it.
        if(BuchContoller.transform.GetComponent<Demo>().currentPage >= 24 && BuchContoller.transform.GetComponent<Demo>().currentPage != 42 && BuchContoller.transform.GetComponent<Demo>().currentPage != 43)
        {
            if (!transform.GetChild(0).gameObject.activeSelf)
            {
                transform.GetChild(0).gameObject.SetActive(true);
                return;
            }
        }
        else
        {
            if (transform.GetChild(0).gameObject.activeSelf)
            {
                transform.GetChild(0).gameObject.SetActive(false);
            }
        }
    }
}
