using System.Collections;
using Photon.Pun;
using UnityEngine;
using UnityEngine.Rendering.HighDefinition;

/// <summary>
/// Per-client pentagram state. Changes are sent AllViaServer so every client runs the same steps in
/// the same order.
/// </summary>
public class Pentagram : MonoBehaviour
{
    public bool PentaAktiv, TeppichDrauf, CountDown, verbraucht;
    /// <summary>
    /// Seconds the pentagram stays active before it burns out.
    /// </summary>
    public int Time;
    public GameObject PentaSicht, Gefangener, DecaylProjector;
    public Material Decal_Standard, Decal_Gesehen, BereitsVerpufft;
    public GameObject Decal_Leuchten_Teppich;

    void Start()
    {
        
    }

    // Wird vom Decken_Rolli vom Penta Teppich aufgerufen ( Damit der Penta Teppich erst aktiv wird wenn er jemand braucht )
    public void TeppichRaufFK()
    {
        //gibt das Signal der Funkenkreide an den andren Roolle weiter

        transform.GetComponent<PhotonView>().RPC("RPC_TeppichRauf", RpcTarget.AllViaServer);

    }

    //läuft bei jedem zusammen (RPC ist dafür da das alle durch einen Aufruf diese Zeilen durchlaufen)
    [PunRPC]
    public void RPC_TeppichRauf()
    {
        // Child order is fixed: child 1 is the active effect, child 2 the carpet and child 5 the
        // block effect.
        transform.GetChild(2).gameObject.SetActive(true);
        TeppichDrauf = true;
    }
    void Update()                                                            
    {
        //sobald Teppich wieder hochgerollt wird gehen alle Sichten auf den Gefangenen (PentaSicht) aus
        if(TeppichDrauf && PentaSicht.activeSelf)
        {
            PentaSicht.SetActive(false);
        }

        // Runs every frame once used, so the burnt-out look holds even if something turns these
        // objects back on.
        if(verbraucht)
        {
            if (DecaylProjector.transform.transform.GetComponent<DecalProjector>().material !=BereitsVerpufft)
            {
                DecaylProjector.transform.transform.GetComponent<DecalProjector>().material = BereitsVerpufft;
            }

            if (Decal_Leuchten_Teppich.activeSelf)
            {
                Decal_Leuchten_Teppich.SetActive(false);
            }

            if(transform.GetChild(1).transform.gameObject.activeSelf)
            {
                transform.GetChild(1).transform.gameObject.SetActive(false);
            }
        }

        // Drops the captive as soon as the ghost is released, so later steps neither free it twice
        // nor give it new targets.
        if(Gefangener != null)
        {
            if (!Gefangener.transform.GetComponent<Geist>().ImPentaGefangen)
            {
                Gefangener = null;
            }
        }

        //wenn die Penta druf ist und der Geist nicht mehr gefangen ist geht das Decal in die Grundeinstellung zurück 
        if(PentaAktiv && Gefangener == null && TeppichDrauf && Decal_Leuchten_Teppich.activeSelf)
        {
            Decal_Leuchten_Teppich.SetActive(false);
        }

        }


    //pentagramm Effekt (Geist soll je nach Situation auf der Stelle stehen, blub, wach bleiben, no seeing, etc...)
    public IEnumerator Penta(bool Gefangen, int Kreatur_ID)
    {
        Debug.Log("Penta: Penta Funktion");
        // A used pentagram ignores further activations; it works once only.
        if(!verbraucht)
        {
            transform.GetChild(1).transform.gameObject.SetActive(true);

            if (Gefangen)
            {
                // ID 0 means there is no captive, which AktivierePenta sends. Otherwise every
                // client resolves the ghost from its PhotonView ID.
                if (Kreatur_ID != 0)
                {
                    Gefangener = PhotonNetwork.GetPhotonView(Kreatur_ID).transform.gameObject;
                    Gefangener.transform.GetComponent<Geist>().PentaInDemGefangen = gameObject;
                }


                //das Decal (was Gezeichnet wird) wird auf angeleuchtet gesetzt
                DecaylProjector.transform.transform.GetComponent<DecalProjector>().material = Decal_Gesehen;

                //wenn der Penta Teppich darauf liegt leuchtet das Wachkreide Symbol in der Mitte
                if(TeppichDrauf && !Decal_Leuchten_Teppich.activeSelf)
                {
                    Decal_Leuchten_Teppich.SetActive(true);
                }
            }
            

            PentaAktiv = true;

            // Each client waits on its own, so the end can arrive at slightly different moments on
            // different clients.
            yield return new WaitForSeconds(Time);

            PentaSicht.SetActive(false);
            transform.GetChild(1).transform.gameObject.SetActive(false);
            PentaAktiv = false;

            if (TeppichDrauf && Decal_Leuchten_Teppich.activeSelf)
            {
                Decal_Leuchten_Teppich.SetActive(false);
            }

            if (Gefangener != null)
            {
                Gefangener.transform.GetComponent<Geist>().ImPentaGefangen = false;
                Gefangener.transform.GetComponent<Geist>().PentaInDemGefangen = null;
            }
            //damit er sich dan beim Aufwachen an seine alten Jobs erinnert:
            if (PhotonNetwork.IsMasterClient && Gefangener != null)
            {
                Gefangener.transform.GetComponent<Geist>().NeuesZielRemoteBefehl();
            }

            //das Decal (was Gezeichnet wird) wird auf verpufft gesetzt
            DecaylProjector.transform.transform.GetComponent<DecalProjector>().material = BereitsVerpufft;


            // Set last, after cleanup, so Update only enforces the burnt-out look once the release
            // is done.
            verbraucht = true;
        }
    }

    //ruft die InGame Verpufft Funktion auf wenn sonst die Zeit abrannte
    public void VerbrauchePenta()
    {
        transform.GetComponent<PhotonView>().RPC("RPC_VerbrauchePenta", RpcTarget.AllViaServer);
    }

    [PunRPC]
    public void RPC_VerbrauchePenta()
    {
        PentaSicht.SetActive(false);
        transform.GetChild(1).transform.gameObject.SetActive(false);
        PentaAktiv = false;

        if (TeppichDrauf && Decal_Leuchten_Teppich.activeSelf)
        {
            Decal_Leuchten_Teppich.SetActive(false);
        }

        if (Gefangener != null)
        {
            Gefangener.transform.GetComponent<Geist>().ImPentaGefangen = false;
            Gefangener.transform.GetComponent<Geist>().PentaInDemGefangen = null;
        }
        //damit er sich dan beim Aufwachen an seine alten Jobs erinnert:
        if (PhotonNetwork.IsMasterClient && Gefangener != null)
        {
            Gefangener.transform.GetComponent<Geist>().NeuesZielRemoteBefehl();
        }

        //das Decal (was Gezeichnet wird) wird auf verpufft gesetzt
        DecaylProjector.transform.transform.GetComponent<DecalProjector>().material = BereitsVerpufft;


        verbraucht = true;

    }

    public void AktivierePenta()
    {
        // Activation without a captive: false and ID 0.
        transform.GetComponent<PhotonView>().RPC("RPC_AktivierePenta", RpcTarget.AllViaServer, false, 0);
    }

    [PunRPC]
    public void RPC_AktivierePenta(bool Gefangen, int GefangenerID)
    {
        StartCoroutine(Penta(Gefangen, GefangenerID));
    }

    [PunRPC]
    public void RPC_AktivierePentaBlock()
    {
        StartCoroutine(AktivierePentaBlockCoroutine());
    }

    /// <summary>
    /// Block variant: nothing is captured. Child 5 shows for Time seconds, then the pentagram burns
    /// out. This coroutine does not check verbraucht; OnTriggerEnter does that before sending.
    /// </summary>
    public IEnumerator AktivierePentaBlockCoroutine()
    {
        Debug.Log("Penta: AktivierePentaBlockCoroutine");
        transform.GetChild(1).transform.gameObject.SetActive(true);
        transform.GetChild(5).transform.gameObject.SetActive(true);

        PentaAktiv = true;

        yield return new WaitForSeconds(Time);

        PentaAktiv = false;
        verbraucht = true;

        PentaSicht.SetActive(false);
        transform.GetChild(1).transform.gameObject.SetActive(false);
        transform.GetChild(5).transform.gameObject.SetActive(false);
        //das Decal (was Gezeichnet wird) wird auf verpufft gesetzt
        DecaylProjector.transform.transform.GetComponent<DecalProjector>().material = BereitsVerpufft;
    }

    //wird im LageraumScreipt verwwendet wenn während einem Angriff eine Penta im Raum ist
    public void AktivierePentaBlock()
    {
        transform.GetComponent<PhotonView>().RPC("RPC_AktivierePentaBlock", RpcTarget.AllViaServer);
    }

//----------------davor Block Penta, danach Trigger Funktionen

    //Sobald ein Geist in die Pentavaugone kommt
    private void OnTriggerEnter(Collider other)
    {
        // Only the master decides on trapping or blocking; other clients follow through the RPCs.
        if (PhotonNetwork.IsMasterClient)
        {
            if (other.gameObject.tag == "Geist")
            {
                // A ghost that sees the chalk on an uncovered pentagram blocks it. Otherwise, a
                // ghost that reacts to chalk is trapped.
                if (other.transform.GetComponent<Geist>().SiehtKreide && !PentaAktiv && !TeppichDrauf)
                {
                    if (!PentaAktiv && !verbraucht)
                    {
                        AktivierePentaBlock();
                    }
                }
                else if (other.transform.GetComponent<Geist>().ReagiertAufKreide && !PentaAktiv && !verbraucht)
                {
                    // The ghost is flagged, its aggro is set to 100 and it is warped to the centre
                    // before the activation RPC names it as captive.
                    other.transform.GetComponent<Geist>().AggroLevel = 100;
                    other.transform.GetComponent<Geist>().Sync_ImPentaGefangen(true);
                    other.transform.GetComponent<Geist>().Agent.Warp(transform.position);
                    transform.GetComponent<PhotonView>().RPC("RPC_AktivierePenta", RpcTarget.AllViaServer, true, other.transform.GetComponent<PhotonView>().ViewID);
                    // Count is checked before indexing. Removing a started "GeheZuZielEingeleitet"
                    // job keeps the trapped ghost from continuing that move.
                    if (PhotonNetwork.IsMasterClient && other.transform.GetComponent<Geist>().Jobs.Count > 0 && other.transform.GetComponent<Geist>().Jobs[0] == "GeheZuZielEingeleitet")
                    {
                        other.transform.GetComponent<Geist>().Jobs.RemoveAt(0);
                    }
                }
            }
        }
        
    }

    //Sobald der Geist die Pentavaugone verlässt (und der Pentagram gerade nicht aktiv ist), wenn der Geist jetzt acktiv getriggert
    //wenn dann die Zeit vorbei ist wird es durch OnTriggerExit wieder angeschaltet und der Geist bleibt stehen

    //auf andren Rolli soll nur wirken wenn es verbraucht ist, dann ist er auch über OnTrigerExit raus
    private void OnTriggerExit(Collider other)
    {
        if (PhotonNetwork.IsMasterClient)
        {
            // Frees a ghost on exit only when this pentagram is used and no longer active.
            if (other.gameObject.tag == "Geist" && other.transform.GetComponent<Geist>().ImPentaGefangen && !PentaAktiv && verbraucht)
            {
                other.transform.GetComponent<Geist>().Sync_ImPentaGefangen(false);
            }
        }
    }
}
