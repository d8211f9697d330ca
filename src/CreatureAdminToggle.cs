/*
 * Mirrors the DebugOptions flag of a ZeitungLevelAuswahl component in a UI toggle. The flag is
 * copied into the toggle on each enable and copied back when DebugChange is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class CreatureAdminToggle : MonoBehaviour
{
    public Toggle toggle;
    public GameObject ZeitungLevelAuswahlObj;
    void OnEnable()
    {
        toggle.isOn = ZeitungLevelAuswahlObj.transform.GetComponent<ZeitungLevelAuswahl>().DebugOptions;
    }

    public void DebugChange()
    {
        ZeitungLevelAuswahlObj.transform.GetComponent<ZeitungLevelAuswahl>().DebugOptions = toggle.isOn;
    }
}
