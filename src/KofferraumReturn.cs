/*
 * Runs on the master client as a trunk trigger for dropped items tagged "Drop". An entering item
 * needs Munition equal to Maxmunition, and its kind, read from BezeichnungGegendstand, must be
 * under a per-kind count in AutoInventar's lists. If both hold, Retruned is called on it;
 * otherwise floating text says the trunk is full. Each full item is also kept in ObjZuBesitz with
 * a flag. Once that item's Drop reports Returnable false, Update sends a buffered RPC, and through
 * it the master credits the item to its former owner's view ID and calls DieObjektDie.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;
using Photon.Pun;
using Photon.Realtime;

public class KofferraumReturn : MonoBehaviour
{
    /// <summary>
    /// Source of the per-kind lists counted for the limits below. RPC_BesitzHinzuFuegen does not
    /// use this field; it finds its AutoInventar by the object name "AutoInventar".
    /// </summary>
    public GameObject AutoInventarOBJ;
    /// <summary>
    /// Latest floating text object. Each SchriftGehtNicht call replaces the reference and schedules
    /// its own object for destruction after 3 seconds.
    /// </summary>
    public GameObject AktuellerText;
    public TMP_FontAsset Schrift_Asset;
    /// <summary>
    /// Looked up by name in Update while null. SchriftGehtNicht reads its Sprache, so it must be
    /// set before any trunk-full text is shown.
    /// </summary>
    public GameObject SpracheObj;
    /// <summary>
    /// Set by KofferraumReturnVoid for every full item, even when this object is inactive, and
    /// cleared by Update just before it sends the hand-off.
    /// </summary>
    public bool MussNochZuBesitzGeaddedWerden;
    /// <summary>
    /// Holds a single item. A second full item that enters before Update has handed off the first
    /// replaces it, and the first is then not sent by this path.
    /// </summary>
    public GameObject ObjZuBesitz;

    /// <summary>
    /// Raised in OnTriggerEnter and cleared at the end of KofferraumReturnVoid in the same call,
    /// since that method runs to completion without yielding.
    /// </summary>
    public bool Busy;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // GameObject.Find runs each frame until an object named "Spracheinstellungen" exists.
        if (SpracheObj==null)
        {
            SpracheObj = GameObject.Find("Spracheinstellungen");
        }

        // The hand-off is flagged inside the trigger callback and carried out here, on the master
        // only, once the limit check has marked the item as returned (Returnable false). The flag
        // is cleared before the call so the RPC is sent once per flag. If ObjZuBesitz is null, the
        // flag stays set.
        if (PhotonNetwork.IsMasterClient && MussNochZuBesitzGeaddedWerden && ObjZuBesitz != null && !ObjZuBesitz.transform.GetComponent<Drop>().Returnable)
        {
            MussNochZuBesitzGeaddedWerden = false;
            FKT_MussNochZuBesitzGeaddedWerden(ObjZuBesitz);
        }
    }

    /// <summary>
    /// The item does not fit: "Kofferraum voll" / "Trunk full" stands above it for three seconds.
    /// </summary>
    public IEnumerator SchriftGehtNicht(GameObject OBJ)
    {
        // The text is placed 0.3 units above the item's position at the time of the call and does
        // not follow the item afterwards.
        AktuellerText = new GameObject("SchriftGehtNicht");
        AktuellerText.transform.position = OBJ.transform.position + new Vector3(0f, 0.3f, 0f);
        AktuellerText.AddComponent<TextMeshPro>().font = Schrift_Asset;
        // Any Sprache other than "Deutsch" gives the English text.
        AktuellerText.GetComponent<TextMeshPro>().text = SpracheObj.transform.GetComponent<spracheinstellungen>().Sprache == "Deutsch" ? "Kofferraum voll" : "Trunk full";
        // The delayed Destroy removes the text. The wait that follows only holds the coroutine for
        // the same 3 seconds, and nothing runs after it.
        Destroy(AktuellerText, 3);
        yield return new WaitForSeconds(3);
    }

    /// <summary>
    /// Sent to all clients and buffered for later joiners, but only the master acts on it, and only
    /// while a view with ID_Gegenstand still exists.
    /// </summary>
    [PunRPC]
    void RPC_BesitzHinzuFuegen(int ID_Gegenstand, string Objektbezeichnung)
    {
        if (PhotonNetwork.IsMasterClient && PhotonView.Find(ID_Gegenstand) != null)
        {
            // The inventory entry is keyed by the ViewID of the item's AlterBesitzer, not of the
            // item. For example, if item view 1005 has an AlterBesitzer with view 1001,
            // AddObject_Remote receives 1001 and the label.
            int TestInt = PhotonView.Find(ID_Gegenstand).transform.GetComponent<Drop>().AlterBesitzer.transform.GetComponent<PhotonView>().ViewID;
            GameObject.Find("AutoInventar").transform.GetComponent<AutoInventar>().AddObject_Remote(TestInt, Objektbezeichnung);
            // DieObjektDie is called only after AddObject_Remote has returned.
            PhotonView.Find(ID_Gegenstand).transform.GetComponent<Drop>().DieObjektDie();
        }
    }

    /// <summary>
    /// Skips null objects and objects without a Drop. It sends the item's ViewID with
    /// BezeichnungGegegstandKofferraum, a label separate from the BezeichnungGegendstand used for
    /// the limit checks.
    /// </summary>
    void FKT_MussNochZuBesitzGeaddedWerden(GameObject GO)
    {
        if (GO != null && GO.transform.GetComponent<Drop>())
        {
            // The RPC goes through this trunk's own PhotonView, so the trunk object needs one.
            gameObject.GetComponent<PhotonView>().RPC("RPC_BesitzHinzuFuegen", RpcTarget.AllBufferedViaServer, GO.transform.GetComponent<PhotonView>().ViewID, GO.transform.GetComponent<Drop>().BezeichnungGegegstandKofferraum);
        }

    }

    private void OnTriggerEnter(Collider other)
    {
        // Logs on every client; only the master goes on below.
        Debug.Log("KofferraumReturn: OnTriggerEnter Gegenstand: " + other.transform.gameObject.name);
        // Only the master checks items, and Busy keeps a new check from starting while one is
        // underway.
        if (PhotonNetwork.IsMasterClient && other.tag == "Drop" && !Busy)
        {
            Busy = true;
            KofferraumReturnVoid(other);
        }
    }

    /// <summary>
    /// Runs each physics step while a collider stays inside. On the master it keeps marking every
    /// Drop item present with this trunk, whether or not that item passed the checks in
    /// KofferraumReturnVoid.
    /// </summary>
    private void OnTriggerStay(Collider other)
    {
        Debug.Log("KofferraumReturn: OnTriggerStay Gegenstand: " + other.transform.gameObject.name);

        if (PhotonNetwork.IsMasterClient && other.tag == "Drop")
        {
            other.transform.GetComponent<Drop>().KofferraumObj = gameObject;
            other.transform.GetComponent<Drop>().LiegtImKofferraum = true;
        }
    }

    /// <summary>
    /// Public, and rechecks IsMasterClient itself, so a call on another client does nothing,
    /// including leaving Busy as it was.
    /// </summary>
    public void KofferraumReturnVoid(Collider other)
    {

        Debug.Log("Kofferraum / Kofferraumtest hat erkannt: " + other.gameObject.name);
        if (PhotonNetwork.IsMasterClient)
        {
            Debug.Log("Host: Kofferraum / Kofferraumtest hat erkannt: " + other.gameObject.name);
            if (other.tag == "Drop")
            {
                Debug.Log("Host: Kofferraum / Kofferraumtest hat erkannt: " + other.gameObject.name + " und ist auch ein Drop-Obj");
                // Items whose Munition differs from Maxmunition skip every check below and get no
                // text; they are only logged.
                if (other.transform.GetComponent<Drop>().Munition == other.transform.GetComponent<Drop>().Maxmunition)
                {
                    Debug.Log("Host: Kofferraum / Kofferraumtest hat erkannt: " + other.gameObject.name + " Munition ist MaxMunition");
                    // The hand-off is queued here. Update carries it out only once a limit check
                    // below has called Retruned.
                    MussNochZuBesitzGeaddedWerden = true;
                    ObjZuBesitz = other.gameObject;
                    // When this object is inactive, the flag and ObjZuBesitz are already set, but
                    // no ownership change or limit check follows.
                    if (gameObject.activeSelf)
                    {
                        // Ownership moves to the master before the limit check, so it also moves
                        // for items that do not fit.
                        other.transform.GetComponent<PhotonView>().TransferOwnership(PhotonNetwork.MasterClient);
                        // Compared against the fixed names below. A name that matches none of them
                        // gets neither Retruned nor text, while the queued hand-off stays waiting
                        // on that item.
                        string Bezeichnung = other.transform.GetComponent<Drop>().BezeichnungGegendstand;

                        #region Bezeichnung Taschenlampe
                        if (Bezeichnung == "Taschenlampe")
                        {
                            // Limit 6: with 5 Taschenlampe entries listed, 5 < 6 and the item is
                            // returned; with 6 it is refused. EMF, Thermo, Bewegungsmelder and
                            // Radio follow the same pattern.
                            if (AutoInventarOBJ.transform.GetComponent<AutoInventar>().Liste_Inventar_Auto_TL.Count < 6)
                            {
                                other.transform.GetComponent<Drop>().Retruned();
                            }
                            else
                            {
                                // When the limit is reached the item stays where it is and
                                // SchriftGehtNicht says so.
                                StartCoroutine(SchriftGehtNicht(other.gameObject));
                            }
                        }
                        #endregion


                        #region Bezeichnung Flinte
                        if (Bezeichnung == "Flinte")
                        {
                            if (AutoInventarOBJ.transform.GetComponent<AutoInventar>().Liste_Inventar_Auto_Flinte.Count < 6)
                            {
                                // Flinte, Salz, Kreide, Feuerzeug and Benzin repeat the Munition
                                // test inside the limit check and show the trunk-full text when it
                                // fails.
                                if (other.transform.GetComponent<Drop>().Munition == other.transform.GetComponent<Drop>().Maxmunition)
                                {
                                    other.transform.GetComponent<Drop>().Retruned();
                                }
                                else
                                {
                                    StartCoroutine(SchriftGehtNicht(other.gameObject));
                                }
                            }
                            else
                            {
                                StartCoroutine(SchriftGehtNicht(other.gameObject));
                            }
                        }
                        #endregion

                        #region Bezeichnung EMF
                        if (Bezeichnung == "EMF")
                        {
                            if (AutoInventarOBJ.transform.GetComponent<AutoInventar>().Liste_Inventar_Auto_EMF.Count < 6)
                            {
                                other.transform.GetComponent<Drop>().Retruned();
                            }
                            else
                            {
                                StartCoroutine(SchriftGehtNicht(other.gameObject));
                            }
                        }
                        #endregion

                        #region Bezeichnung Thermo
                        if (Bezeichnung == "Thermo")
                        {
                            if (AutoInventarOBJ.transform.GetComponent<AutoInventar>().Liste_Inventar_Auto_Thermo.Count < 6)
                            {
                                other.transform.GetComponent<Drop>().Retruned();
                            }
                            else
                            {
                                StartCoroutine(SchriftGehtNicht(other.gameObject));
                            }
                        }
                        #endregion

                        #region Bezeichnung Salz
                        if (Bezeichnung == "Salz")
                        {
                            if (AutoInventarOBJ.transform.GetComponent<AutoInventar>().Liste_Inventar_Auto_Salz.Count < 6)
                            {
                                if (other.transform.GetComponent<Drop>().Munition == other.transform.GetComponent<Drop>().Maxmunition)
                                {
                                    other.transform.GetComponent<Drop>().Retruned();
                                }
                                else
                                {
                                    StartCoroutine(SchriftGehtNicht(other.gameObject));
                                }
                            }
                            else
                            {
                                StartCoroutine(SchriftGehtNicht(other.gameObject));
                            }
                        }
                        #endregion

                        #region Bezeichnung Kreide
                        if (Bezeichnung == "Kreide")
                        {
                            if (AutoInventarOBJ.transform.GetComponent<AutoInventar>().Liste_Inventar_Auto_Kreide.Count < 6)
                            {
                                if (other.transform.GetComponent<Drop>().Munition == other.transform.GetComponent<Drop>().Maxmunition)
                                {
                                    other.transform.GetComponent<Drop>().Retruned();
                                }
                                else
                                {
                                    StartCoroutine(SchriftGehtNicht(other.gameObject));
                                }
                            }
                            else
                            {
                                StartCoroutine(SchriftGehtNicht(other.gameObject));
                            }
                        }
                        #endregion

                        #region Bezeichnung Bewegungsmelder
                        if (Bezeichnung == "Bewegungsmelder")
                        {
                            if (AutoInventarOBJ.transform.GetComponent<AutoInventar>().Liste_Inventar_Auto_BMelder.Count < 6)
                            {
                                other.transform.GetComponent<Drop>().Retruned();
                            }
                            else
                            {
                                StartCoroutine(SchriftGehtNicht(other.gameObject));
                            }
                        }
                        #endregion

                        #region Bezeichnung Feuerzeug
                        if (Bezeichnung == "Feuerzeug")
                        {
                            if (AutoInventarOBJ.transform.GetComponent<AutoInventar>().Liste_Inventar_Auto_FZ.Count < 6)
                            {
                                if (other.transform.GetComponent<Drop>().Munition == other.transform.GetComponent<Drop>().Maxmunition)
                                {
                                    other.transform.GetComponent<Drop>().Retruned();
                                }
                                else
                                {
                                    StartCoroutine(SchriftGehtNicht(other.gameObject));
                                }
                            }
                            else
                            {
                                StartCoroutine(SchriftGehtNicht(other.gameObject));
                            }
                        }
                        #endregion

                        #region Bezeichnung Benzin
                        if (Bezeichnung == "Benzin")
                        {
                            // Benzin allows one item: any existing entry refuses the new one, and
                            // only an empty list accepts it.
                            if (AutoInventarOBJ.transform.GetComponent<AutoInventar>().Liste_Inventar_Auto_Benzin.Count < 1)
                            {
                                if (other.transform.GetComponent<Drop>().Munition == other.transform.GetComponent<Drop>().Maxmunition)
                                {
                                    other.transform.GetComponent<Drop>().Retruned();
                                }
                                else
                                {
                                    StartCoroutine(SchriftGehtNicht(other.gameObject));
                                }
                            }
                            else
                            {
                                StartCoroutine(SchriftGehtNicht(other.gameObject));
                            }
                        }
                        #endregion

                        #region Bezeichnung Schaufel
                        if (Bezeichnung == "Schaufel")
                        {
                            // Limit 3 for Schaufel; Katana, Weihwasser and Messer use the same
                            // limit.
                            if (AutoInventarOBJ.transform.GetComponent<AutoInventar>().Liste_Inventar_Auto_Schaufel.Count < 3)
                            {
                                other.transform.GetComponent<Drop>().Retruned();
                            }
                            else
                            {
                                StartCoroutine(SchriftGehtNicht(other.gameObject));
                            }
                        }
                        #endregion

                        #region Bezeichnung Katana
                        if (Bezeichnung == "Katana")
                        {
                            if (AutoInventarOBJ.transform.GetComponent<AutoInventar>().Liste_Inventar_Auto_Katana.Count < 3)
                            {
                                other.transform.GetComponent<Drop>().Retruned();
                            }
                            else
                            {
                                StartCoroutine(SchriftGehtNicht(other.gameObject));
                            }
                        }
                        #endregion

                        #region Bezeichnung ExoBuch
                        if (Bezeichnung == "ExoBuch")
                        {
                            // ExoBuch, like Alk and Teppich, fits only into an empty list.
                            if (AutoInventarOBJ.transform.GetComponent<AutoInventar>().Liste_Inventar_Auto_ExoBuch.Count < 1)
                            {
                                other.transform.GetComponent<Drop>().Retruned();
                            }
                            else
                            {
                                StartCoroutine(SchriftGehtNicht(other.gameObject));
                            }
                        }
                        #endregion

                        #region Bezeichnung Radio
                        if (Bezeichnung == "Radio")
                        {
                            if (AutoInventarOBJ.transform.GetComponent<AutoInventar>().Liste_Inventar_Auto_Radio.Count < 6)
                            {
                                other.transform.GetComponent<Drop>().Retruned();
                            }
                            else
                            {
                                StartCoroutine(SchriftGehtNicht(other.gameObject));
                            }
                        }
                        #endregion

                        #region Bezeichnung Weihwasser
                        if (Bezeichnung == "Weihwasser")
                        {
                            if (AutoInventarOBJ.transform.GetComponent<AutoInventar>().Liste_Inventar_Auto_Weihwasser.Count < 3)
                            {
                                other.transform.GetComponent<Drop>().Retruned();
                            }
                            else
                            {
                                StartCoroutine(SchriftGehtNicht(other.gameObject));
                            }
                        }
                        #endregion
                        #region Bezeichnung Messer
                        if (Bezeichnung == "Messer")
                        {
                            if (AutoInventarOBJ.transform.GetComponent<AutoInventar>().Liste_Inventar_Auto_Messer.Count < 3)
                            {
                                other.transform.GetComponent<Drop>().Retruned();
                            }
                            else
                            {
                                StartCoroutine(SchriftGehtNicht(other.gameObject));
                            }
                        }

                        #endregion
                        #region Bezeichnung Alk
                        if (Bezeichnung == "Alk")
                        {
                            if (AutoInventarOBJ.transform.GetComponent<AutoInventar>().Liste_Inventar_Auto_Alk.Count < 1)
                            {
                                other.transform.GetComponent<Drop>().Retruned();
                            }
                            else
                            {
                                StartCoroutine(SchriftGehtNicht(other.gameObject));
                            }
                        }

                        #endregion
                        #region Bezeichnung Teppich
                        if (Bezeichnung == "Teppich")
                        {
                            if (AutoInventarOBJ.transform.GetComponent<AutoInventar>().Liste_Inventar_Auto_Teppich.Count < 1)
                            {
                                other.transform.GetComponent<Drop>().Retruned();
                            }
                            else
                            {
                                StartCoroutine(SchriftGehtNicht(other.gameObject));
                            }
                        }

                        #endregion
                        #region Bezeichnung VideoCamera
                        if (Bezeichnung == "VideoCamera")
                        {
                            // VideoCamera items are counted against Liste_Inventar_Auto_Koffer,
                            // with a limit of 3.
                            if (AutoInventarOBJ.transform.GetComponent<AutoInventar>().Liste_Inventar_Auto_Koffer.Count < 3)
                            {
                                other.transform.GetComponent<Drop>().Retruned();
                            }
                            else
                            {
                                StartCoroutine(SchriftGehtNicht(other.gameObject));
                            }
                        }
                        #endregion
                    }
                }
                else
                {
                    Debug.Log("Host: Kofferraum / Kofferraumtest hat erkannt: " + other.gameObject.name + " ist nicht voll, wird vom Kofferraum ignoriert");
                }
            }
            // Cleared for every outcome on the master, including non-Drop colliders and items that
            // were ignored.
            Busy = false;
        }
    }
}
