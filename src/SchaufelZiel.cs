/*
 * Lights a fire at a grave when a lit lighter touches the object named Feuer, then decides whether
 * that fire burns the ghost. A collider named Feuerzeug whose Drop reports FZ_An triggers
 * RPC_StartFire. Every client then activates the flames and plays the sounds through FeuerStarten.
 * The ghost is burned, and the lighter's previous owner credited, only if GrabTod is set and the
 * grave's names match the ghost's. When the ghost also has SalzGrab set, the grave must
 * additionally have SalzDrauf.
 */
using UnityEngine;
using Photon.Pun;
public class SchaufelZiel : MonoBehaviour
{
    public GameObject Grab;
    public bool Angezündet;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        // Only the object named Feuer reacts; on any other object this trigger does nothing.
        if (gameObject.name == "Feuer")
        {
            if (other.gameObject.name == "Feuerzeug")
            {
                if (other.gameObject.transform.GetComponent<Drop>().FZ_An)
                {
                    Angezündet = true;
                    // The fire is lit on all clients before any grave check, so a non-matching
                    // grave still shows flames.
                    GetComponent<PhotonView>().RPC("RPC_StartFire", RpcTarget.AllViaServer, Angezündet);

                    GameObject geistObj = GameObject.FindGameObjectWithTag("Geist");

                    // For example, with SalzGrab true and SalzDrauf false, the flames appear but
                    // Angezündet() on the ghost is not called.
                    if (geistObj.transform.GetComponent<Geist>().GrabTod == true)
                    {
                        if (geistObj.transform.GetComponent<Geist>().SalzGrab == true)
                        {
                            if (Grab.transform.GetComponent<Grab>().SalzDrauf == true)
                            {
                                if (Grab.transform.GetComponent<Grab>().Vorname == geistObj.transform.GetComponent<Geist>().Vorname)
                                {
                                    if (Grab.transform.GetComponent<Grab>().Nachname == geistObj.transform.GetComponent<Geist>().Nachname)
                                    {
                                        geistObj.transform.GetComponent<Geist>().Angezündet();
                                        // AlterBesitzer must reference an object carrying Spieler.
                                        other.gameObject.transform.GetComponent<Drop>().AlterBesitzer.transform.GetComponent<Spieler>().ExperteFeuerzeug();
                                    }
                                }
                            }
                        }
                        else // braucht kein salz, nehme trotzdem Grab.Vorname und Nachname zur Sicherheit
                        {
                            if (Grab.transform.GetComponent<Grab>().Vorname == geistObj.transform.GetComponent<Geist>().Vorname)
                            {
                                if (Grab.transform.GetComponent<Grab>().Nachname == geistObj.transform.GetComponent<Geist>().Nachname)
                                {
                                    geistObj.transform.GetComponent<Geist>().Angezündet();
                                    other.gameObject.transform.GetComponent<Drop>().AlterBesitzer.transform.GetComponent<Spieler>().ExperteFeuerzeug();
                                }
                            }
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Does nothing unless Angezündet is set. Otherwise it activates child 0, plays AnzündenSound
    /// once and starts FeuerSound, both on that child's AudioSource.
    /// </summary>
    public void FeuerStarten()
    {
        if (Angezündet == true)
        {
            transform.GetChild(0).gameObject.SetActive(true);
            transform.GetChild(0).transform.GetComponent<AudioSource>().PlayOneShot(Grab.transform.GetComponent<Grab>().AnzündenSound);
            transform.GetChild(0).transform.GetComponent<AudioSource>().clip = Grab.transform.GetComponent<Grab>().FeuerSound;
            transform.GetChild(0).transform.GetComponent<AudioSource>().Play();
        }
    }

    /// <summary>
    /// Runs on every client, including the sender, because of AllViaServer; the flag is stored
    /// first because FeuerStarten checks it.
    /// </summary>
    [PunRPC]
    void RPC_StartFire(bool RPCbool)
    {
        Angezündet = RPCbool;
        FeuerStarten();
    }
}
