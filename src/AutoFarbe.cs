using UnityEngine;
using Photon.Pun;

/// <summary>
/// Car paint on the "Autofarbe" object, opened by the master by clicking "Dosen"; AutoFarbeUI is
/// its window (child 0). Colour N (1 to 10, MatChangeTest.Alle_Mats[N - 1]) is bought once
/// ("Autofarbe_Gekauft_N"), saved as "Autofarbe_Benutzt" and sent by the master to every player.
/// Colour 0 keeps the car's own paint.
/// </summary>
public class AutoFarbe : MonoBehaviour
{
    public GameObject Benutzer;
    public GameObject AutoFarbeUI;
    public int Preis = 150;
    public int AktuelleFarbe;
    public MatChangeTest AutoLack;

    // Update is called once per frame
    void Update()
    {
        // A car spawned after the colour arrived gets it too.
        if (AutoLack == null && AktuelleFarbe > 0)
        {
            FarbeAufAuto();
        }
    }

    /// <summary>
    /// Button of colour Nummer (1 to 10): buys it if needed (refused when the balance is too low),
    /// saves it as the car colour and applies it for everyone.
    /// </summary>
    public void FarbeWählen(int Nummer)
    {
        Spieler SpielerSkript = Benutzer.transform.GetComponent<Spieler>();
        if (DataToSave.Load("Autofarbe_Gekauft_" + Nummer, "0") != "1")
        {
            if (SpielerSkript.Kontostand < Preis)
            {
                Debug.Log("AutoFarbe: Farbe " + Nummer + " zu teuer");
                return;
            }
            SpielerSkript.Kontostand -= Preis;
            DataToSave.Save("Geld", SpielerSkript.Kontostand.ToString());
            DataToSave.Save("Autofarbe_Gekauft_" + Nummer, "1");
        }
        DataToSave.Save("Autofarbe_Benutzt", Nummer.ToString());
        HostFarbeAnwenden();
    }

    /// <summary>
    /// On the master: sends its saved car colour to every player (called whenever a player spawns).
    /// </summary>
    public void HostFarbeAnwenden()
    {
        if (PhotonNetwork.IsMasterClient)
        {
            GetComponent<PhotonView>().RPC("RPC_AutoFarbe", RpcTarget.AllViaServer, int.Parse(DataToSave.Load("Autofarbe_Benutzt", "0")));
        }
    }

    [PunRPC]
    void RPC_AutoFarbe(int Nummer)
    {
        AktuelleFarbe = Nummer;
        FarbeAufAuto();
    }

    void FarbeAufAuto()
    {
        AutoLack = FindObjectOfType<MatChangeTest>();
        if (AutoLack != null && AktuelleFarbe > 0)
        {
            AutoLack.FarbeZu(AutoLack.Alle_Mats[AktuelleFarbe - 1]);
        }
    }
}
