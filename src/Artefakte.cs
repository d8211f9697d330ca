/*
 * Places three distinct artefacts on three distinct spawn points, the same way on every client,
 * and tracks how many remain. The master client draws them in Start and sends their indices
 * through the server to all clients, itself included; ArtefakteAussehenAnpassen then moves,
 * numbers, parents and activates the matching objects. ArtefaktGefunden works the same way: every
 * client destroys that slot's object and CountArtefakte reports the remaining count. The indices
 * only name the same objects everywhere if the inspector arrays hold the same entries in the same
 * order on every client.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Photon.Pun;

public class Artefakte : MonoBehaviour
{
    public GameObject[] AlleArtefakte_Array;
    public GameObject[] AlleArtefakte_Positionen_Array;
    public List<GameObject> AlleArtefakte;
    public List<GameObject> AlleArtefakte_Nutzung;
    /// <summary>
    /// Artefact objects still counted as present. CountArtefakte rebuilds this list and
    /// DestroyAlleArtefakte destroys its entries.
    /// </summary>
    public List<GameObject> AlleArtefakteInSzene;
    public List<GameObject> AlleArtefakte_Positionen;
    public List<GameObject> AlleArtefakte_Positionen_Nutzung;

    /// <summary>
    /// Slot values as received by RPC. The fields here index AlleArtefakte, and the _pos fields
    /// below index AlleArtefakte_Positionen.
    /// </summary>
    public int Gewählter_artefakt_0;
    public int Gewählter_artefakt_1;
    public int Gewählter_artefakt_2;

    public int Gewählter_artefakt_0_pos;
    public int Gewählter_artefakt_1_pos;
    public int Gewählter_artefakt_2_pos;

    /// <summary>
    /// Resolved object per slot. A slot compares equal to null once its object has been destroyed,
    /// which CountArtefakte relies on.
    /// </summary>
    public GameObject Gewählter_artefakt_0_Obj;
    public GameObject Gewählter_artefakt_1_Obj;
    public GameObject Gewählter_artefakt_2_Obj;

    public GameObject Gewählter_artefakt_0_Pos;
    public GameObject Gewählter_artefakt_1_Pos;
    public GameObject Gewählter_artefakt_2_Pos;

    /// <summary>
    /// Sent with RpcTarget.AllViaServer, so it also runs on the master that sent it.
    /// </summary>
    [PunRPC]
    public void RPC_SendeArtefaktDaten(int Zufall1, int Zufall2, int Zufall3, int Zufall1_pos, int Zufall2_pos, int Zufall3_pos)
    {
        Gewählter_artefakt_0 = Zufall1;
        Gewählter_artefakt_1 = Zufall2;
        Gewählter_artefakt_2 = Zufall3;
        Gewählter_artefakt_0_pos = Zufall1_pos;
        Gewählter_artefakt_1_pos = Zufall2_pos;
        Gewählter_artefakt_2_pos = Zufall3_pos;
        ArtefakteAussehenAnpassen();
    }

    public void ArtefakteAussehenAnpassen()
    {
        // On the master this replaces the objects Start picked with the same objects looked up by
        // index; on other clients it is the first assignment. Any index outside the list throws.
        Gewählter_artefakt_0_Obj = AlleArtefakte[Gewählter_artefakt_0];
        Gewählter_artefakt_1_Obj = AlleArtefakte[Gewählter_artefakt_1];
        Gewählter_artefakt_2_Obj = AlleArtefakte[Gewählter_artefakt_2];

        Gewählter_artefakt_0_Pos = AlleArtefakte_Positionen[Gewählter_artefakt_0_pos];
        Gewählter_artefakt_1_Pos = AlleArtefakte_Positionen[Gewählter_artefakt_1_pos];
        Gewählter_artefakt_2_Pos = AlleArtefakte_Positionen[Gewählter_artefakt_2_pos];

        Gewählter_artefakt_0_Obj.transform.position = Gewählter_artefakt_0_Pos.transform.position;
        Gewählter_artefakt_1_Obj.transform.position = Gewählter_artefakt_1_Pos.transform.position;
        Gewählter_artefakt_2_Obj.transform.position = Gewählter_artefakt_2_Pos.transform.position;

        // Slot numbers 0, 1 and 2 match the ArtefaktNummer values that RPC_ArtefaktGefunden
        // handles.
        Gewählter_artefakt_0_Obj.transform.GetComponent<EinArtefakt>().ArtefaltNummer = 0;
        Gewählter_artefakt_1_Obj.transform.GetComponent<EinArtefakt>().ArtefaltNummer = 1;
        Gewählter_artefakt_2_Obj.transform.GetComponent<EinArtefakt>().ArtefaltNummer = 2;

        Gewählter_artefakt_0_Obj.transform.GetComponent<EinArtefakt>().AlleArtefakteParent = this.gameObject;
        Gewählter_artefakt_1_Obj.transform.GetComponent<EinArtefakt>().AlleArtefakteParent = this.gameObject;
        Gewählter_artefakt_2_Obj.transform.GetComponent<EinArtefakt>().AlleArtefakteParent = this.gameObject;

        AlleArtefakteInSzene.Add(Gewählter_artefakt_0_Obj);
        AlleArtefakteInSzene.Add(Gewählter_artefakt_1_Obj);
        AlleArtefakteInSzene.Add(Gewählter_artefakt_2_Obj);

        // Parenting comes after the move. Assigning Transform.parent keeps the world position, so
        // the artefact stays on its spot and then follows ParentObj. Every position object needs
        // an ArtefaktPosition component or this throws.
        if (Gewählter_artefakt_0_Pos.transform.GetComponent<ArtefaktPosition>().ParentObj != null)
        {
            Gewählter_artefakt_0_Obj.transform.parent = Gewählter_artefakt_0_Pos.transform.GetComponent<ArtefaktPosition>().ParentObj.transform;
        }

        if (Gewählter_artefakt_1_Pos.transform.GetComponent<ArtefaktPosition>().ParentObj != null)
        {
            Gewählter_artefakt_1_Obj.transform.parent = Gewählter_artefakt_1_Pos.transform.GetComponent<ArtefaktPosition>().ParentObj.transform;
        }

        if (Gewählter_artefakt_2_Pos.transform.GetComponent<ArtefaktPosition>().ParentObj != null)
        {
            Gewählter_artefakt_2_Obj.transform.parent = Gewählter_artefakt_2_Pos.transform.GetComponent<ArtefaktPosition>().ParentObj.transform;
        }

        Gewählter_artefakt_0_Obj.gameObject.SetActive(true);
        Gewählter_artefakt_1_Obj.gameObject.SetActive(true);
        Gewählter_artefakt_2_Obj.gameObject.SetActive(true);
    }

    /// <summary>
    /// Rebuilds the list of remaining artefacts and publishes the count. Object.Destroy only takes
    /// effect at the end of the frame, so the null checks wait for WaitForEndOfFrame; by then a
    /// destroyed slot compares equal to null and is skipped.
    /// </summary>
    public IEnumerator CountArtefakte()
    {
        AlleArtefakteInSzene.Clear();
        yield return new WaitForEndOfFrame();
        if (Gewählter_artefakt_0_Obj != null)
        {
            AlleArtefakteInSzene.Add(Gewählter_artefakt_0_Obj);
        }
        if (Gewählter_artefakt_1_Obj != null)
        {
            AlleArtefakteInSzene.Add(Gewählter_artefakt_1_Obj);
        }
        if (Gewählter_artefakt_2_Obj != null)
        {
            AlleArtefakteInSzene.Add(Gewählter_artefakt_2_Obj);
        }
        yield return new WaitForEndOfFrame();
        // A second pass drops any entry that became null after being added.
        AlleArtefakteInSzene.RemoveAll(GameObject => GameObject == null);
        yield return new WaitForEndOfFrame();
        // After one artefact is found two remain, so Artefakte_aktiv becomes 2 and the progress
        // value becomes 3 - 2 = 1. Both targets are found by tag "Geist" and name "Fortschritt"
        // and must exist.
        GameObject.FindGameObjectWithTag("Geist").transform.GetComponent<Geist>().Artefakte_aktiv = AlleArtefakteInSzene.Count;
        GameObject.Find("Fortschritt").transform.GetComponent<fortschritt>().Artefakte = 3 - AlleArtefakteInSzene.Count;
    }

    /// <summary>
    /// Entry point for the master's draw. The PhotonView on this object carries the call to every
    /// client.
    /// </summary>
    public void SendeArtefaktDaten(int Zufall1, int Zufall2, int Zufall3, int Zufall1_pos, int Zufall2_pos, int Zufall3_pos)
    {
        transform.GetComponent<PhotonView>().RPC("RPC_SendeArtefaktDaten", RpcTarget.AllViaServer, Zufall1, Zufall2, Zufall3, Zufall1_pos, Zufall2_pos, Zufall3_pos);
    }


    /// <summary>
    /// Destroys the given slot's object on this client and starts a recount. Values other than 0, 1
    /// and 2 do nothing.
    /// </summary>
    [PunRPC]
    public void RPC_ArtefaktGefunden(int ArtefaktNummer)
    {
        if (ArtefaktNummer == 0)
        {
            Destroy(Gewählter_artefakt_0_Obj);
            StartCoroutine(CountArtefakte());
        }
        if (ArtefaktNummer == 1)
        {
            Destroy(Gewählter_artefakt_1_Obj);
            StartCoroutine(CountArtefakte());
        }
        if (ArtefaktNummer == 2)
        {
            Destroy(Gewählter_artefakt_2_Obj);
            StartCoroutine(CountArtefakte());
        }
    }

    /// <summary>
    /// Broadcasts a found slot so the slot's object is destroyed on every client, not only on this
    /// one.
    /// </summary>
    public void ArtefaktGefunden(int ArtefaktNummer)
    {
        transform.GetComponent<PhotonView>().RPC("RPC_ArtefaktGefunden", RpcTarget.AllViaServer, ArtefaktNummer);
    }

    /// <summary>
    /// Destroys only what AlleArtefakteInSzene holds; the list keeps its entries, which then
    /// compare equal to null.
    /// </summary>
    public void DestroyAlleArtefakte()
    {
        foreach (GameObject obj in AlleArtefakteInSzene)
        {
            Destroy(obj);
        }
    }

    /// <summary>
    /// Fills the lists on every client, giving RPC_SendeArtefaktDaten something to index. For the
    /// master's draw, each array needs at least three entries.
    /// </summary>
    void Start()
    {
        foreach (GameObject A in AlleArtefakte_Array)
        {
            AlleArtefakte.Add(A);
            AlleArtefakte_Nutzung.Add(A);
        }
        foreach (GameObject A in AlleArtefakte_Positionen_Array)
        {
            AlleArtefakte_Positionen.Add(A);
            AlleArtefakte_Positionen_Nutzung.Add(A);
        }
        if (PhotonNetwork.IsMasterClient)
        {
            // Random.Range with ints excludes the upper bound, so with 10 artefacts indices 0 to 9
            // are possible.
            Gewählter_artefakt_0_Obj = AlleArtefakte_Nutzung[Random.Range(0, AlleArtefakte_Nutzung.Count)];
            // Removing the pick shrinks the pool, for example from 10 to 9 entries, so the next
            // Random.Range draws only from what is left and cannot repeat an artefact.
            AlleArtefakte_Nutzung.RemoveAt(AlleArtefakte_Nutzung.IndexOf(Gewählter_artefakt_0_Obj));
            Gewählter_artefakt_1_Obj = AlleArtefakte_Nutzung[Random.Range(0, AlleArtefakte_Nutzung.Count)];
            AlleArtefakte_Nutzung.RemoveAt(AlleArtefakte_Nutzung.IndexOf(Gewählter_artefakt_1_Obj));
            Gewählter_artefakt_2_Obj = AlleArtefakte_Nutzung[Random.Range(0, AlleArtefakte_Nutzung.Count)];
            AlleArtefakte_Nutzung.RemoveAt(AlleArtefakte_Nutzung.IndexOf(Gewählter_artefakt_2_Obj));
            Gewählter_artefakt_0_Pos = AlleArtefakte_Positionen_Nutzung[Random.Range(0, AlleArtefakte_Positionen_Nutzung.Count)];
            AlleArtefakte_Positionen_Nutzung.RemoveAt(AlleArtefakte_Positionen_Nutzung.IndexOf(Gewählter_artefakt_0_Pos));
            Gewählter_artefakt_1_Pos = AlleArtefakte_Positionen_Nutzung[Random.Range(0, AlleArtefakte_Positionen_Nutzung.Count)];
            AlleArtefakte_Positionen_Nutzung.RemoveAt(AlleArtefakte_Positionen_Nutzung.IndexOf(Gewählter_artefakt_1_Pos));
            Gewählter_artefakt_2_Pos = AlleArtefakte_Positionen_Nutzung[Random.Range(0, AlleArtefakte_Positionen_Nutzung.Count)];
            AlleArtefakte_Positionen_Nutzung.RemoveAt(AlleArtefakte_Positionen_Nutzung.IndexOf(Gewählter_artefakt_2_Pos));

            // Indices into the unshrunk lists are sent rather than objects. The second pick may
            // sit at pool index 3 yet be index 4 in AlleArtefakte, and that 4 is what every client
            // resolves.
            int Zufall1 = AlleArtefakte.IndexOf(Gewählter_artefakt_0_Obj);
            int Zufall2 = AlleArtefakte.IndexOf(Gewählter_artefakt_1_Obj);
            int Zufall3 = AlleArtefakte.IndexOf(Gewählter_artefakt_2_Obj);

            int Zufall1_pos = AlleArtefakte_Positionen.IndexOf(Gewählter_artefakt_0_Pos);
            int Zufall2_pos = AlleArtefakte_Positionen.IndexOf(Gewählter_artefakt_1_Pos);
            int Zufall3_pos = AlleArtefakte_Positionen.IndexOf(Gewählter_artefakt_2_Pos);

            SendeArtefaktDaten(Zufall1, Zufall2, Zufall3, Zufall1_pos, Zufall2_pos, Zufall3_pos);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
