using UnityEngine;
using Photon.Pun;
using TMPro;

/// <summary>
/// A grave (tag "Grab") with its name stone. Digging raises Stufe to 2 (open), salt may then be put in,
/// petrol poured at Stufe 2 raises it to 3 and readies the fire spot that SchaufelZiel lights. Every
/// step goes to all clients, buffered for late joiners.
/// </summary>
public class Grab : MonoBehaviour
{
    public string Vorname;
    public string Nachname;
    public TextMeshPro NamensSchild;

    public int Stufe;
    // Earth of each stage, index = Stufe (0 closed, 1 half dug, 2 open); Stufe 3 keeps the open grave.
    public GameObject[] StufenObjekte;

    // Two levels below the grave; its mesh child carries SalzVorschauGrabMaterialChange.
    public GameObject Salz;
    public bool SalzDrauf;
    public bool SalzVorschau_aktiv;
    public Material Salz_Vorschau;
    public Material Salz_Normal;

    public GameObject Benzin;
    public bool BenzinDrauf;
    // The "Feuer" spot (SchaufelZiel); it is only there once petrol is poured.
    public GameObject Feuer;

    public AudioClip AnzündenSound;
    public AudioClip FeuerSound;

    public PhotonView PV;

    void Start()
    {
        PV = GetComponent<PhotonView>();
        Salz.SetActive(SalzDrauf);
        StufeAnzeigen();
    }

    void Update()
    {
        // GeistCreator writes the names; the stone follows them.
        if (NamensSchild.text != Vorname + " " + Nachname)
        {
            NamensSchild.text = Vorname + " " + Nachname;
        }
    }

    /// <summary>
    /// One shovel use. The new stage is sent, not an increment, so two diggers at once still end at
    /// the same stage.
    /// </summary>
    public void StufeSteigern()
    {
        PV.RPC("RPC_Stufe", RpcTarget.AllBufferedViaServer, Stufe + 1);
    }

    public void SalzRaufDa()
    {
        PV.RPC("RPC_SalzRaufDa", RpcTarget.AllBufferedViaServer);
    }

    public void BenzinRaufDa()
    {
        PV.RPC("RPC_BenzinRaufDa", RpcTarget.AllBufferedViaServer);
    }

    [PunRPC]
    public void RPC_Stufe(int NeueStufe)
    {
        Stufe = NeueStufe;
        StufeAnzeigen();
    }

    [PunRPC]
    public void RPC_SalzRaufDa()
    {
        SalzDrauf = true;
        SalzVorschau_aktiv = false;
        Salz.SetActive(true);
    }

    [PunRPC]
    public void RPC_BenzinRaufDa()
    {
        BenzinDrauf = true;
        Stufe = 3;
        StufeAnzeigen();
    }

    /// <summary>
    /// Shows the earth of the current stage, the petrol and the fire spot.
    /// </summary>
    public void StufeAnzeigen()
    {
        for (int i = 0; i < StufenObjekte.Length; i++)
        {
            StufenObjekte[i].SetActive(i == Mathf.Min(Stufe, StufenObjekte.Length - 1));
        }
        Benzin.SetActive(BenzinDrauf);
        Feuer.SetActive(BenzinDrauf);
    }
}
