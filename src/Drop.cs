/*
 * A networked pickup that hands its PhotonView to the master client on Start and keeps ammo, click
 * state and render texture index in sync through RPCs to all clients. Update hides the chalk child
 * when the ammo is empty, fills in a default name, and removes the object through its owner once
 * it is clicked. On the master client, an object lying in the trunk with synced ammo asks the
 * trunk to take it back, at most once per half second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Photon.Pun;

public class Drop : MonoBehaviour
{
    public int Munition;
    public int Maxmunition;
    public int MunitionsArt;

    public bool MuntionGesyncht;

    public PhotonView PV;

    public Photon.Realtime.Player NeuerBesitzer;
    public GameObject AlterBesitzer;

    //Namensgebung
    public string BezeichnungGegendstand;
    public string BezeichnungGegegstandKofferraum;

    //Interactions mit Gegenstand
    public bool angeklickt;
    public bool FZ_An;
    public bool Device_On;
    public GameObject KreideStifte;

    //RenderTexture
    public int RenderTextureNummer;
    public RenderTexture[] RenderTextrues;
    public RenderTexture AktuelleRenderTexture;

    //StellPlaetze
    public GameObject CameraObj;

    public GameObject StellPlaetzeMother;
    public int Photon_ID_Kam1;
    public int Photon_ID_Kam2;
    public int Photon_ID_Kam3;


    public bool Returnable;
    public bool Cash;

    public GameObject KofferraumObj;
    public bool LiegtImKofferraum;

    public bool SendeAnfrage;


    private void OnEnable()
    {
        
    }

    // Start is called before the first frame update
    void Start()
    {
        Returnable = true;
        PV = GetComponent<PhotonView>();
        
        // Every client requests this transfer in Start, so the master client becomes the owner;
        // the later IsMine and AmOwner checks depend on it.
        GetComponent<PhotonView>().TransferOwnership(PhotonNetwork.MasterClient);

        StartCoroutine(SendeAnfrageWarten());

    }


    public void DieObjektDie()
    {
        transform.GetComponent<PhotonView>().RPC("RPC_DieObjektDie", RpcTarget.AllViaServer);
    }

    public void Retruned()
    {
        transform.GetComponent<PhotonView>().RPC("RPC_Returned", RpcTarget.AllViaServer);
    }

    [PunRPC]
    public void RPC_DieObjektDie()
    {
        // The RPC reaches all clients, but only the owner destroys the object;
        // PhotonNetwork.Destroy called by the owner then removes it everywhere.
        if(transform.GetComponent<PhotonView>().AmOwner)
        {
            PhotonNetwork.Destroy(this.gameObject);
        }
    }

    [PunRPC]
    public void RPC_Returned()
    {
        Returnable = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (gameObject.name == "Kreide")
        {
            if (Munition == 0 && KreideStifte.gameObject.activeSelf)
            {
                KreideStifte.gameObject.SetActive(false);
            }

            if (Munition > 0 && !KreideStifte.gameObject.activeSelf)
            {
                KreideStifte.gameObject.SetActive(true);
            }
        }

        if(BezeichnungGegendstand == "")
        {
            BezeichnungGegendstand = this.gameObject.name;
        }

        if(gameObject.name == "Bewegungsmelder(Clone)")
        {
            gameObject.name = "Bewegungsmelder";
        }


        // While angeklickt stays true, this RPC is sent again every frame until the object is
        // gone.
        if (angeklickt)
        {
            DieObjektDie();
        }

        // SendeAnfrage limits the trunk request: it is cleared here and set again 0.5 s later by
        // the coroutine, so at most one request goes out per half second.
        if (PhotonNetwork.IsMasterClient && this.LiegtImKofferraum && this.KofferraumObj != null && MuntionGesyncht && SendeAnfrage)
        {
            SendeAnfrage = false;
            StartCoroutine(SendeAnfrageWarten());
            KofferraumObj.transform.GetComponent<KofferraumReturn>().KofferraumReturnVoid(transform.GetComponent<Collider>());
        }
    }

    public IEnumerator SendeAnfrageWarten()
    {
        yield return new WaitForSeconds(0.5f);
        SendeAnfrage = true;
    }

    public void RenderTextureSenden(int INT_RenderTexture)
    {
        transform.GetComponent<PhotonView>().RPC("RPC_RenderTextureSenden", RpcTarget.AllViaServer, INT_RenderTexture);
    }

    [PunRPC]
    public void RPC_RenderTextureSenden(int INT_RenderTexture)
    {
        RenderTextureNummer = INT_RenderTexture;       
    }

    public void Angeklickt()
    {
        // Toggles the value locally and broadcasts it; the AllViaServer echo then sets the same
        // value here again.
        angeklickt = !angeklickt;
        PV.RPC("RPC_Angelickt_Senden", RpcTarget.AllViaServer, angeklickt);

    }

    [PunRPC]
    public void RPC_Angelickt_Senden(bool RPCbool)
    {
        angeklickt = RPCbool;
    }

    public void MunitionVonObjFnk()
    {
        // Only the owner broadcasts its count, and after Start the owner is normally the master
        // client.
        if (GetComponent<PhotonView>().IsMine)
        {
            GetComponent<PhotonView>().RPC("RPC_SendeMunition", RpcTarget.AllViaServer, Munition);
        }

    }

    [PunRPC]
    public void RPC_SendeMunition(int RPCint)
    {
        Munition = RPCint;
    }
}
