/*
 * Trigger zone named "Vor" or "Hinter" by a door: while a player stays inside it marks presence
 * and tells the door component on DoorObj which side the player is on; leaving clears only
 * SpielerImFeld.
 */
using UnityEngine;

public class TürGriff : MonoBehaviour
{
    public bool SpielerImFeld;
    public GameObject DoorObj;

    // Falls der Spieler im Trigger eintritt.
    private void OnTriggerStay(Collider Obj)
    {
        if (Obj.gameObject.tag == "Player")
        {
            SpielerImFeld = true;
            // Zones with any other name set only SpielerImFeld.
            if (gameObject.name == "Vor")
            {
                DoorObj.transform.GetComponent<door>().SpielerVorTür = true;
            }
            else
            {
                if (gameObject.name == "Hinter")
                {
                    DoorObj.transform.GetComponent<door>().SpielerVorTür = false;
                }
            }
        }
    }


    // Falls der Spieler im Trigger austritt.
    private void OnTriggerExit(Collider Obj)
    {
        if (Obj.gameObject.tag == "Player")
        {
            SpielerImFeld = false;
        }
    }
}
