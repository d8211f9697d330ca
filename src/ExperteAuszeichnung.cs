using Photon.Pun;
using UnityEngine;

/// <summary>
/// The expert award on the player: how many creature types this player has mastered (expert level
/// 30, the cap of the "Experte_" keys). Every copy of the player shows the badge Auszeichnung when
/// it is at least one.
/// </summary>
public class ExperteAuszeichnung : MonoBehaviour
{
    public int AnzahlExperte;
    public GameObject Auszeichnung;

    static readonly string[] Kreaturen = { "Demon", "Geist", "Dschinn", "Nonne", "Nachtmahr", "Poltergeist", "Wiedergaenger", "Shojo", "YukiOnna",
        "Banshee", "Buruburu", "Domowoj", "BabaYaga", "Drak", "Phantom", "Formwandler", "Arachne", "Ghul" };

    /// <summary>
    /// Counts from the own save data and sends the count buffered, so players joining later see
    /// the badge too.
    /// </summary>
    public void ExpertenBerechnungAuszeichnung()
    {
        int Anzahl = 0;
        foreach (string Kreatur in Kreaturen)
        {
            if (int.Parse(DataToSave.Load("Experte_" + Kreatur, "0")) >= 30)
            {
                Anzahl++;
            }
        }
        transform.GetComponent<PhotonView>().RPC("RPC_ExperteAuszeichnung", RpcTarget.AllBufferedViaServer, Anzahl);
    }

    [PunRPC]
    public void RPC_ExperteAuszeichnung(int Anzahl)
    {
        AnzahlExperte = Anzahl;
        Auszeichnung.SetActive(Anzahl > 0);
    }
}
