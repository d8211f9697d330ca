using UnityEngine;
using Photon.Pun;
using TMPro;

/// <summary>
/// The body a dying player leaves (prefab "EigenePreFabs/Tot"). Child 0 is the dead player's camera.
/// Every client learns whose body it is and shows that player's name with the translated hover text,
/// turned towards the viewer.
/// </summary>
public class tot : MonoBehaviour
{
    public int SpielerViewID;
    public GameObject ToterSpieler;
    public string SpielerTotID;

    public TextMeshPro HoverText;
    public string OR_HoverText = "is dead";
    public string TR_HoverText;

    public GameObject SprachObj;
    public string Sprache;

    /// <summary>
    /// Called by the dying player right after spawning the body; buffered, so late joiners know it too.
    /// </summary>
    public void ToterSpielerIst(int ViewID)
    {
        GetComponent<PhotonView>().RPC("RPC_ToterSpielerIst", RpcTarget.AllBufferedViaServer, ViewID);
    }

    [PunRPC]
    public void RPC_ToterSpielerIst(int ViewID)
    {
        SpielerViewID = ViewID;
        ToterSpieler = PhotonView.Find(ViewID).gameObject;
    }

    void Update()
    {
        if (SprachObj == null)
        {
            SprachObj = GameObject.Find("Spracheinstellungen");
        }
        else if (Sprache != SprachObj.transform.GetComponent<spracheinstellungen>().SprachKürzel)
        {
            Sprache = SprachObj.transform.GetComponent<spracheinstellungen>().SprachKürzel;
            StartCoroutine(transform.GetComponent<deepl_integration>().TranslateStringFollowPlayer(OR_HoverText));
        }

        if (ToterSpieler != null)
        {
            string Schrift = ToterSpieler.transform.GetComponent<Spieler>().Spielername + " " + (TR_HoverText != "" ? TR_HoverText : OR_HoverText);
            if (HoverText.text != Schrift)
            {
                HoverText.text = Schrift;
            }
        }
        // Turns only around the vertical axis, like the hover labels of HoverTextSchrift.
        if (Camera.main != null)
        {
            HoverText.transform.LookAt(new Vector3(Camera.main.transform.position.x, HoverText.transform.position.y, Camera.main.transform.position.z));
        }
    }
}
