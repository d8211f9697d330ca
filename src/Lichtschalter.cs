/*
 * Models a networked light switch whose Lichtan flag drives a lighting object, the switch's
 * up/down models, the fuse's list of lit switches and the light flags of its rooms. A player's
 * LichtBenutzen toggles Lichtan locally and broadcasts it through buffered Photon RPCs, which also
 * flip the switch model on every client. Each frame LateUpdate forces the light off when the fuse
 * is off or the switch is broken, makes secondary switches copy their main switch, and pushes any
 * change to Beleuchtung and the rooms. Setting LichtSollFlackern makes Update start a local
 * flicker that ends after seven seconds and restores the earlier state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Photon.Pun;
using UnityEngine.SceneManagement;

public class Lichtschalter : MonoBehaviour
{
    public bool Lichtan;
    public bool Lichtan_Buffer;
    public bool SekundärSchalter;
    public bool Broken;
    public bool InUse;
    public bool Verfügbar;
    public List<GameObject> AlleZimmerObj;
    public GameObject Sicherung;
    public GameObject HauptSchalter;
    public GameObject GanzesLevel;
    public PhotonView PV;
    public GameObject Beleuchtung;
    public GameObject LampeAn;
    public GameObject LampeAus;
    public GameObject SchalterOben;
    public GameObject SchalterUnten;
    public AudioSource AudioS;
    public AudioSource Broken_Sound_Obj;
    public AudioClip Broken_Sound;
    public AudioClip SchalterSound;

    public bool LichtSollFlackern;
    public bool LichtFlackert;
    public bool LichtStatusZuvor;

    // Start is called before the first frame update
    void Start()
    {
        // Found by name once; LateUpdate and RPC_Licht read its Sicherung component on every call.
        Sicherung = GameObject.Find("Sicherung_Fuse");
        // PV comes from the parent's child at index 5; when it is null, LichtBenutzenVerzögerung
        // sends through this object's own PhotonView instead.
        PV = transform.parent.GetChild(5).transform.GetComponent<PhotonView>();
        Lichtan = false;
        // Only the object named Cube2 starts lit; every other switch starts dark.
        if (gameObject.name == "Cube2")
        {
            Lichtan = true;
        }
        Verfügbar = true;
        // The break sound gets its own source on the parent, and a nonzero spatialBlend makes it
        // positional.
        Broken_Sound_Obj = transform.parent.gameObject.AddComponent<AudioSource>();
        Broken_Sound_Obj.spatialBlend = 100f;
        // LichtUpdate runs on the coroutine's first step, so Beleuchtung matches the starting
        // Lichtan at once.
        StartCoroutine(LichtUpdateVerzögert());
        // The model always starts in the down position, set locally without an RPC.
        if (SchalterOben.activeSelf)
        {
            SchalterOben.SetActive(false);
        }
        if (!SchalterUnten.activeSelf)
        {
            SchalterUnten.SetActive(true);
        }
    }
    /// <summary>
    /// Each call sets Verfügbar true when its own 60 second wait ends, so a second call made 30
    /// seconds after the first is freed after only 30 more seconds.
    /// </summary>
    public void CoolDownStarten()
    {
        StartCoroutine(CoolDown());
    }
    public IEnumerator CoolDown()
    {
        Verfügbar = false;
        yield return new WaitForSeconds(60);
        Verfügbar = true;
    }
    /// <summary>
    /// LichtUpdate runs before the wait, so the 2 second wait delays nothing.
    /// </summary>
    public IEnumerator LichtUpdateVerzögert()
    {
        LichtUpdate();
        yield return new WaitForSeconds(2);
    }
    /// <summary>
    /// While LichtSollFlackern stays set, each pass inverts Lichtan and starts a fresh copy after
    /// 0.3 to 2 seconds; the first pass after the flag clears restores LichtStatusZuvor and clears
    /// LichtFlackert. LateUpdate then applies each inversion to Beleuchtung.
    /// </summary>
    public IEnumerator LichtFlackernAction()
    {
        if (LichtSollFlackern)
        {
            // No RPC is sent, so the flicker runs separately on each client.
            Lichtan = !Lichtan;
            yield return new WaitForSeconds(Random.Range(0.3f, 2));
            StartCoroutine(LichtFlackernAction());
        }
        else
        {
            Lichtan = LichtStatusZuvor;
            LichtFlackert = false;
            yield return new WaitForSeconds(1);
        }
    }
    /// <summary>
    /// Clears the flag seven seconds after the flicker started; the pending LichtFlackernAction
    /// pass then ends the chain.
    /// </summary>
    public IEnumerator LichtFlackernAus()
    {
        yield return new WaitForSeconds(7);
        LichtSollFlackern = false;
    }
    public void LichtFlackern()
    {
        // A broken switch never flickers and leaves LichtFlackert false, so Update calls this
        // every frame while LichtSollFlackern is set.
        if (!Broken)
        {
            LichtFlackert = true;
            // Saved so the flicker ends on the state it started from.
            LichtStatusZuvor = Lichtan;
            StartCoroutine(LichtFlackernAction());
            StartCoroutine(LichtFlackernAus());
        }
    }
    /// <summary>
    /// Broken overrides Lichtan. Beleuchtung is off whenever Broken is set, and otherwise it
    /// matches Lichtan.
    /// </summary>
    public void LichtUpdate()
    {
        if (!Broken)
        {
            if (Lichtan)
            {
                if (!Beleuchtung.activeSelf)
                {
                    Beleuchtung.SetActive(true);
                }
            }
            else
            {
                if (Beleuchtung.activeSelf)
                {
                    Beleuchtung.SetActive(false);
                }
            }
        }
        else
        {
            if (Beleuchtung.activeSelf)
            {
                Beleuchtung.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Sends the opposite of the current up state to all clients, buffered so late joiners get the
    /// final position; the click sound plays only locally.
    /// </summary>
    public void SchalterObenUnten()
    {
        if (SchalterOben.activeSelf)
        {
            transform.GetComponent<PhotonView>().RPC("RPC_SchalterObenUnten", RpcTarget.AllBuffered, false);
        }
        else
        {
            transform.GetComponent<PhotonView>().RPC("RPC_SchalterObenUnten", RpcTarget.AllBuffered, true);
        }
        if (AudioS != null)
        {
            AudioS.PlayOneShot(SchalterSound);
        }
    }

    [PunRPC]
    public void RPC_SchalterObenUnten(bool Oben)
    {
        if (Oben)
        {
            if (!SchalterOben.activeSelf)
            {
                SchalterOben.SetActive(true);
            }
            if (SchalterUnten.activeSelf)
            {
                SchalterUnten.SetActive(false);
            }
        }
        else
        {
            if (SchalterOben.activeSelf)
            {
                SchalterOben.SetActive(false);
            }
            if (!SchalterUnten.activeSelf)
            {
                SchalterUnten.SetActive(true);
            }
        }
    }

    private void Update()
    {
        // The LichtFlackert guard stops a second flicker chain while one is running.
        if (LichtSollFlackern && !LichtFlackert)
        {
            LichtFlackern();
        }
    }
    /// <summary>
    /// The fuse and broken overrides run before the secondary copy and the change check, so a
    /// forced off is pushed out in the same frame.
    /// </summary>
    private void LateUpdate()
    {
        if (!Sicherung.transform.GetComponent<Sicherung>().SicherungAn)
        {
            if (Lichtan)
            {
                Lichtan = false;
            }
        }
        if (Broken)
        {
            if (Lichtan)
            {
                Lichtan = false;
            }
        }
        if (SekundärSchalter)
        {
            // LateUpdate order across objects is not fixed, so this copy can lag the main switch
            // by one frame.
            if (this.Lichtan != HauptSchalter.transform.GetComponent<Lichtschalter>().Lichtan)
            {
                Lichtan = HauptSchalter.transform.GetComponent<Lichtschalter>().Lichtan;
            }
        }
        // Lichtan_Buffer holds the last value pushed out. For example, the fuse turns off, Lichtan
        // becomes false, it differs from the buffered true, and Beleuchtung and every room flag
        // turn off once.
        if (Lichtan != Lichtan_Buffer)
        {
            StartCoroutine(LichtUpdateVerzögert());
            if (Lichtan)
            {
                if (AlleZimmerObj.Count > 0)
                {
                    foreach (GameObject obj in AlleZimmerObj)
                    {
                        // Every entry in AlleZimmerObj needs a Zimmer component.
                        obj.transform.GetComponent<Zimmer>().LichtImZimmerAn = true;
                    }
                }
            }
            else
            {
                if (AlleZimmerObj.Count > 0)
                {
                    foreach (GameObject obj in AlleZimmerObj)
                    {
                        obj.transform.GetComponent<Zimmer>().LichtImZimmerAn = false;
                    }
                }
            }
            Lichtan_Buffer = Lichtan;
        }
    }
    /// <summary>
    /// Toggles Lichtan and shows or hides objects at fixed child indices of the parent and
    /// grandparent.
    /// </summary>
    IEnumerator LichtschalterUse()
    {
        if (Lichtan)
        {
            gameObject.transform.parent.gameObject.transform.parent.gameObject.transform.GetChild(2).gameObject.SetActive(true);
            gameObject.transform.parent.transform.GetChild(3).gameObject.SetActive(false);
            gameObject.transform.parent.transform.GetChild(4).gameObject.SetActive(true);
            Lichtan = false;
        }
        else
        {
            gameObject.transform.parent.gameObject.transform.parent.gameObject.transform.GetChild(2).gameObject.SetActive(false);
            gameObject.transform.parent.transform.GetChild(3).gameObject.SetActive(true);
            gameObject.transform.parent.transform.GetChild(4).gameObject.SetActive(false);
            Lichtan = true;
        }
        yield return new WaitForSeconds(1);
    }
    /// <summary>
    /// InUse blocks re-entry until the end of the frame, so a second call in the same frame only
    /// waits and clears InUse. The RPC also reaches this client, where RPC_Licht repeats the value
    /// and updates the fuse list.
    /// </summary>
    public IEnumerator LichtBenutzenVerzögerung()
    {
        if (!InUse)
        {
            InUse = true;
            Lichtan = !Lichtan;
            if (PV != null)
            {
                // AllBuffered lets late joiners replay every toggle in order, so they end on the
                // latest value.
                PV.RPC("RPC_Licht", RpcTarget.AllBuffered, Lichtan);
            }
            else
            {
                transform.GetComponent<PhotonView>().RPC("RPC_Licht", RpcTarget.AllBuffered, Lichtan);
            }
        }
        yield return new WaitForEndOfFrame();
        InUse = false;
    }
    /// <summary>
    /// A secondary switch forwards the toggle to its main switch and copies the result in
    /// LateUpdate. A broken switch still moves its model.
    /// </summary>
    public void LichtBenutzen()
    {
        if (!SekundärSchalter)
        {
            if (!Broken)
            {
                StartCoroutine(LichtBenutzenVerzögerung());
            }
            SchalterObenUnten();
        }
        else
        {
            HauptSchalter.transform.GetComponent<Lichtschalter>().LichtBenutzen();
        }
    }
    [PunRPC]
    private void RPC_Licht(bool RPCLichtan)
    {
        // A broken switch ignores the sent value, stays off and leaves the fuse's LichterAn.
        if (!Broken)
        {
            Lichtan = RPCLichtan;
            if (Lichtan)
            {
                Sicherung.transform.GetComponent<Sicherung>().LichterAn.Add(gameObject);
            }
            else
            {
                Sicherung.transform.GetComponent<Sicherung>().LichterAn.Remove(gameObject);
            }
        }
        else
        {
            Lichtan = false;
            Sicherung.transform.GetComponent<Sicherung>().LichterAn.Remove(gameObject);
        }
    }
    /// <summary>
    /// RPC_Break_Light goes first, so RPC_Licht already sees Broken and takes the broken branch on
    /// every client.
    /// </summary>
    public void Break_Light()
    {
        transform.GetComponent<PhotonView>().RPC("RPC_Break_Light", RpcTarget.AllBuffered);
        transform.GetComponent<PhotonView>().RPC("RPC_Licht", RpcTarget.AllBuffered, false);
    }
    [PunRPC]
    public void RPC_Break_Light()
    {
        // No code in this class sets Broken back to false.
        Broken = true;
        Broken_Sound_Obj.PlayOneShot(Broken_Sound);
    }
}
