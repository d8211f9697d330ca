using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Photon.Pun;

/// <summary>
/// The fuse box "Sicherung_Fuse". While SicherungAn is false every Lichtschalter stays off and
/// players' clicks on switches do nothing. LichterAn holds the switches that are switched on (kept
/// by Lichtschalter.RPC_Licht); they go dark with the fuse and light up again when it is switched
/// back on. Players (Klick) flip it with SicherungBenutzen; the creature (Geist) uses it only while it
/// is on, so it only ever puts it out.
/// </summary>
public class Sicherung : MonoBehaviour
{
    public bool Verfügbar;
    public bool SicherungAn;
    public List<GameObject> LichterAn;

    // Start is called before the first frame update
    void Start()
    {
        Verfügbar = true;
        SicherungAn = true;
    }

    public void CoolDownStarten()
    {
        StartCoroutine(CoolDown());
    }

    /// <summary>
    /// Sets Verfügbar false for 60 seconds, then back to true.
    /// </summary>
    public IEnumerator CoolDown()
    {
        Verfügbar = false;
        yield return new WaitForSeconds(60);
        Verfügbar = true;
    }

    public void SicherungBenutzen()
    {
        // Buffered, so players who join later find the fuse in the same state.
        transform.GetComponent<PhotonView>().RPC("RPC_SicherungBenutzen", RpcTarget.AllBuffered, !SicherungAn);
    }

    [PunRPC]
    public void RPC_SicherungBenutzen(bool An)
    {
        SicherungAn = An;
        // The switches' levers stay where they are, so the lights that were on come back with the
        // fuse. Switched off, Lichtschalter.LateUpdate keeps them off as long as the fuse is out.
        foreach (GameObject Licht in LichterAn)
        {
            Licht.transform.GetComponent<Lichtschalter>().Lichtan = An;
        }
    }
}
