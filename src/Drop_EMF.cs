/*
 * Drives an EMF reader. While EMFan is set, Update shows the switched-on model, measures the
 * distance from the device to a target, and calls EMF_Funktion. EMF_Funktion turns that distance
 * into a needle angle, a level from zero to five shown by five lamp pairs, and an audio pitch. In
 * Debug_Mode the target is the object tagged Player and every distance gives a reading. Otherwise
 * the target is the object tagged Geist, and readings only appear while its Geist component allows
 * EMF evidence. Start caches the needle and lamps by child index, and DeviceToggle sets EMFan on
 * every client through a Photon RPC.
 */
using UnityEngine;
using photon = Photon.Pun;
using scenemanagment = UnityEngine.SceneManagement;

public class Drop_EMF : MonoBehaviour
{
    /// <summary>
    /// Measures the distance to the player instead of a ghost and skips every check on the Geist
    /// component.
    /// </summary>
    public bool Debug_Mode;

    //Funktion
        public bool EMFan;
        /// <summary>
        /// Looked up by tag in Update while null; EMF_Funktion shows the reset display while it is
        /// null or has no Geist component.
        /// </summary>
        public GameObject Geist;

    //Zeiger
        public GameObject EMFZeiger;
        /// <summary>
        /// Distance from the device to the target, refreshed in Update before each EMF_Funktion
        /// call.
        /// </summary>
        public float DistanzZumGeist;
        /// <summary>
        /// Each lamp is a pair of objects: An is shown when lit and Aus when dark. Every branch
        /// that sets a lamp switches both halves, so exactly one of each pair is active.
        /// </summary>
        public GameObject LampeAn1;
        public GameObject LampeAus1;
        public GameObject LampeAn2;
        public GameObject LampeAus2;
        public GameObject LampeAn3;
        public GameObject LampeAus3;
        public GameObject LampeAn4;
        public GameObject LampeAus4;
        public GameObject LampeAn5;
        public GameObject LampeAus5;
        /// <summary>
        /// Needle yaw limits in degrees, set in Start to -56 and 56.
        /// </summary>
        public float ZeigerMin;
        public float ZeigerMax;
        /// <summary>
        /// Set in Start to 0 and 112, the width of the -56 to 56 needle range.
        /// </summary>
        public float ZeigerAnzeigeMin;
        public float ZeigerAnzeigeMax;

    //Sound
        public AudioSource Audio;

    //Werte
        public float Distanz_1;
        /// <summary>
        /// Band thresholds, rewritten on every EMF_Funktion call. A level shows while the distance
        /// lies strictly between the threshold above it and the one below it.
        /// </summary>
        public float Distanz_2;
        public float Distanz_3;
        public float Distanz_4;
        public float Distanz_5;
        public float Distanz_0;
        /// <summary>
        /// Needle angle derived from the distance, before clamping.
        /// </summary>
        public float WechselZeiger;

    /// <summary>
    /// Second needle that copies the inner needle's local rotation after each reading.
    /// </summary>
    public GameObject EMFZeigerAußen;
    /// <summary>
    /// Current level 0 to 5, equal to the number of lit lamps.
    /// </summary>
    public int EMF_LampenStufe;
    /// <summary>
    /// Player found by tag in Debug_Mode.
    /// </summary>
    public GameObject Spieler;

    /// <summary>
    /// Caches by hierarchy index: child 6 is the needle, and child 9 holds the lamps in off/on
    /// order. Child 2k is lamp k+1 off and child 2k+1 is lamp k+1 on, e.g. children 8 and 9 for
    /// lamp 5.
    /// </summary>
    void Start()
    {
        //Zeiger
            EMFZeiger = transform.GetChild(6).gameObject;
                LampeAn1 = transform.GetChild(9).transform.GetChild(1).transform.gameObject;
                LampeAus1 = transform.GetChild(9).transform.GetChild(0).transform.gameObject;
                LampeAn2 = transform.GetChild(9).transform.GetChild(3).transform.gameObject;
                LampeAus2 = transform.GetChild(9).transform.GetChild(2).transform.gameObject;
                LampeAn3 = transform.GetChild(9).transform.GetChild(5).transform.gameObject;
                LampeAus3 = transform.GetChild(9).transform.GetChild(4).transform.gameObject;
                LampeAn4 = transform.GetChild(9).transform.GetChild(7).transform.gameObject;
                LampeAus4 = transform.GetChild(9).transform.GetChild(6).transform.gameObject;
                LampeAn5 = transform.GetChild(9).transform.GetChild(9).transform.gameObject;
                LampeAus5 = transform.GetChild(9).transform.GetChild(8).transform.gameObject;

            // Overwrites any values set in the inspector.
            ZeigerMin = -56f;
            ZeigerMax = 56f;
            ZeigerAnzeigeMin = 0F;
            ZeigerAnzeigeMax = 112f;
    }

    /// <summary>
    /// Called every frame from Update while EMFan is true. It restarts the audio when it has
    /// stopped, then maps DistanzZumGeist to the display.
    /// </summary>
    public void EMF_Funktion()
    {
        if(!Audio.isPlaying)
        {
            Audio.Play();
        }
        if (Debug_Mode)
        {
            // Linear map from distance d to angle: (8 - d) * 28 - 56. d = 8 gives -56, d = 6 gives
            // 0 and d = 4 gives 56, so the needle sweeps its full range over four units.
            WechselZeiger = -DistanzZumGeist + 8;
            WechselZeiger = WechselZeiger * 28;
            WechselZeiger = WechselZeiger - 56;
            Distanz_1 = 8;
            Distanz_2 = 7;
            Distanz_3 = 6; 
            Distanz_4 = 5;
            Distanz_5 = 4;
            Distanz_0 = 0;

            EMFZeiger.transform.localRotation = Quaternion.Euler(0f,WechselZeiger,0f);
            // Outside 4 to 8 the formula would overshoot. These two checks clamp the needle to
            // ZeigerMax when closer than 4 and to ZeigerMin at 8 or more.
            if (DistanzZumGeist < 4)
            {
                EMFZeiger.transform.localRotation = Quaternion.Euler(0f,ZeigerMax,0f);
            }
            if (DistanzZumGeist >= Distanz_1)
            {
                EMFZeiger.transform.localRotation = Quaternion.Euler(0f,ZeigerMin,0f);
            }

            // Bands: d >= 8 is level 0, 7 < d < 8 level 1, 6 < d < 7 level 2, 5 < d < 6 level 3, 4
            // < d < 5 level 4 and d < 4 level 5. Pitch rises by 0.4 per level, from 1 to 3. A
            // distance of exactly 7, 6, 5 or 4 matches no band, so lamps, level and pitch keep
            // their last values.
            if (DistanzZumGeist >= Distanz_1)
            {
                LampeAn1.SetActive(false);
                LampeAus1.SetActive(true);
                LampeAn2.SetActive(false);
                LampeAus2.SetActive(true);
                LampeAn3.SetActive(false);
                LampeAus3.SetActive(true);
                LampeAn4.SetActive(false);
                LampeAus4.SetActive(true);
                LampeAn5.SetActive(false);
                LampeAus5.SetActive(true);
                EMF_LampenStufe = 0;
                Audio.pitch = 1f;
            }
            if (DistanzZumGeist < Distanz_1 && DistanzZumGeist > Distanz_2)
            {
                LampeAn1.SetActive(true);
                LampeAus1.SetActive(false);
                LampeAn2.SetActive(false);
                LampeAus2.SetActive(true);
                LampeAn3.SetActive(false);
                LampeAus3.SetActive(true);
                LampeAn4.SetActive(false);
                LampeAus4.SetActive(true);
                LampeAn5.SetActive(false);
                LampeAus5.SetActive(true);
                EMF_LampenStufe = 1;
                Audio.pitch = 1.4f;
            }
            if (DistanzZumGeist < Distanz_2 && DistanzZumGeist > Distanz_3)
            {
                LampeAn1.SetActive(true);
                LampeAus1.SetActive(false);
                LampeAn2.SetActive(true);
                LampeAus2.SetActive(false);
                LampeAn3.SetActive(false);
                LampeAus3.SetActive(true);
                LampeAn4.SetActive(false);
                LampeAus4.SetActive(true);
                LampeAn5.SetActive(false);
                LampeAus5.SetActive(true);
                EMF_LampenStufe = 2;
                Audio.pitch = 1.8f;
            }
            if (DistanzZumGeist < Distanz_3 && DistanzZumGeist > Distanz_4)
            {
                LampeAn1.SetActive(true);
                LampeAus1.SetActive(false);
                LampeAn2.SetActive(true);
                LampeAus2.SetActive(false);
                LampeAn3.SetActive(true);
                LampeAus3.SetActive(false);
                LampeAn4.SetActive(false);
                LampeAus4.SetActive(true);
                LampeAn5.SetActive(false);
                LampeAus5.SetActive(true);
                EMF_LampenStufe = 3;
                Audio.pitch = 2.2f;
            }
            if (DistanzZumGeist < Distanz_4 && DistanzZumGeist > Distanz_5)
            {
                LampeAn1.SetActive(true);
                LampeAus1.SetActive(false);
                LampeAn2.SetActive(true);
                LampeAus2.SetActive(false);
                LampeAn3.SetActive(true);
                LampeAus3.SetActive(false);
                LampeAn4.SetActive(true);
                LampeAus4.SetActive(false);
                LampeAn5.SetActive(false);
                LampeAus5.SetActive(true);
                EMF_LampenStufe = 4;
                Audio.pitch = 2.6f;
            }
            if (DistanzZumGeist < Distanz_5)
            {
                LampeAn1.SetActive(true);
                LampeAus1.SetActive(false);
                LampeAn2.SetActive(true);
                LampeAus2.SetActive(false);
                LampeAn3.SetActive(true);
                LampeAus3.SetActive(false);
                LampeAn4.SetActive(true);
                LampeAus4.SetActive(false);
                LampeAn5.SetActive(true);
                LampeAus5.SetActive(false);
                EMF_LampenStufe = 5;
                Audio.pitch = 3f;
            }

            // The outer needle takes the already clamped rotation.
            EMFZeigerAußen.transform.localRotation = EMFZeiger.transform.localRotation;   
        }
        else
        {
            // Without a ghost (menu, Loading) or a Geist component on the found object the reader
            // shows nothing.
            if (Geist != null && Geist.transform.GetComponent<Geist>())
            {
                // A reading needs all of these: the ghost reacts to EMF, shows evidence, shows EMF
                // and is not destroyed.
                if (Geist.transform.GetComponent<Geist>().ReagiertAufEMF && Geist.transform.GetComponent<Geist>().ZeigtBeweise && Geist.transform.GetComponent<Geist>().Zerstört == false && Geist.transform.GetComponent<Geist>().ZeigtEMF)
                {
                    WechselZeiger = -DistanzZumGeist + 8;
                    WechselZeiger = WechselZeiger * 28;
                    WechselZeiger = WechselZeiger - 56;
                    // EMF5 decides whether level 5 can be reached.
                    if (Geist.transform.GetComponent<Geist>().EMF5)
                    {
                        Distanz_1 = 8;
                        Distanz_2 = 7;
                        Distanz_3 = 6;
                        Distanz_4 = 5;
                        Distanz_5 = 4;
                        Distanz_0 = 0;
                    }
                    else
                    {
                        // Without EMF5, Distanz_5 is 0, so level 4 covers 0 < d < 5 and the d < 0
                        // band never matches; at most four lamps light. The needle still reaches
                        // ZeigerMax below 4, because that clamp uses the literal 4.
                        Distanz_1 = 8;
                        Distanz_2 = 7;
                        Distanz_3 = 6;
                        Distanz_4 = 5;
                        Distanz_5 = 0;
                        Distanz_0 = 0;
                    }

                    EMFZeiger.transform.localRotation = Quaternion.Euler(0f,WechselZeiger,0f);
                    if (DistanzZumGeist < 4)
                    {
                        EMFZeiger.transform.localRotation = Quaternion.Euler(0f,ZeigerMax,0f);
                    }
                    if (DistanzZumGeist >= Distanz_1)
                    {
                        EMFZeiger.transform.localRotation = Quaternion.Euler(0f,ZeigerMin,0f);
                    }

                    // Same bands and pitches as the debug branch above.
                    if (DistanzZumGeist >= Distanz_1)
                    {
                        LampeAn1.SetActive(false);
                        LampeAus1.SetActive(true);
                        LampeAn2.SetActive(false);
                        LampeAus2.SetActive(true);
                        LampeAn3.SetActive(false);
                        LampeAus3.SetActive(true);
                        LampeAn4.SetActive(false);
                        LampeAus4.SetActive(true);
                        LampeAn5.SetActive(false);
                        LampeAus5.SetActive(true);
                        EMF_LampenStufe = 0;
                        Audio.pitch = 1f;
                    }
                    if (DistanzZumGeist < Distanz_1 && DistanzZumGeist > Distanz_2)
                    {
                        LampeAn1.SetActive(true);
                        LampeAus1.SetActive(false);
                        LampeAn2.SetActive(false);
                        LampeAus2.SetActive(true);
                        LampeAn3.SetActive(false);
                        LampeAus3.SetActive(true);
                        LampeAn4.SetActive(false);
                        LampeAus4.SetActive(true);
                        LampeAn5.SetActive(false);
                        LampeAus5.SetActive(true);
                        EMF_LampenStufe = 1;
                        Audio.pitch = 1.4f;
                    }
                    if (DistanzZumGeist < Distanz_2 && DistanzZumGeist > Distanz_3)
                    {
                        LampeAn1.SetActive(true);
                        LampeAus1.SetActive(false);
                        LampeAn2.SetActive(true);
                        LampeAus2.SetActive(false);
                        LampeAn3.SetActive(false);
                        LampeAus3.SetActive(true);
                        LampeAn4.SetActive(false);
                        LampeAus4.SetActive(true);
                        LampeAn5.SetActive(false);
                        LampeAus5.SetActive(true);
                        EMF_LampenStufe = 2;
                        Audio.pitch = 1.8f;
                    }
                    if (DistanzZumGeist < Distanz_3 && DistanzZumGeist > Distanz_4)
                    {
                        LampeAn1.SetActive(true);
                        LampeAus1.SetActive(false);
                        LampeAn2.SetActive(true);
                        LampeAus2.SetActive(false);
                        LampeAn3.SetActive(true);
                        LampeAus3.SetActive(false);
                        LampeAn4.SetActive(false);
                        LampeAus4.SetActive(true);
                        LampeAn5.SetActive(false);
                        LampeAus5.SetActive(true);
                        EMF_LampenStufe = 3;
                        Audio.pitch = 2.2f;
                    }
                    if (DistanzZumGeist < Distanz_4 && DistanzZumGeist > Distanz_5)
                    {
                        LampeAn1.SetActive(true);
                        LampeAus1.SetActive(false);
                        LampeAn2.SetActive(true);
                        LampeAus2.SetActive(false);
                        LampeAn3.SetActive(true);
                        LampeAus3.SetActive(false);
                        LampeAn4.SetActive(true);
                        LampeAus4.SetActive(false);
                        LampeAn5.SetActive(false);
                        LampeAus5.SetActive(true);
                        EMF_LampenStufe = 4;
                        Audio.pitch = 2.6f;
                    }
                    if (DistanzZumGeist < Distanz_5)
                    {
                        LampeAn1.SetActive(true);
                        LampeAus1.SetActive(false);
                        LampeAn2.SetActive(true);
                        LampeAus2.SetActive(false);
                        LampeAn3.SetActive(true);
                        LampeAus3.SetActive(false);
                        LampeAn4.SetActive(true);
                        LampeAus4.SetActive(false);
                        LampeAn5.SetActive(true);
                        LampeAus5.SetActive(false);
                        EMF_LampenStufe = 5;
                        Audio.pitch = 3f;
                    }

                    EMFZeigerAußen.transform.localRotation = EMFZeiger.transform.localRotation;
                }
                else
                {
                    // Keine Emf Werte wenn devices aus oder geist nicht emf
                    if (LampeAn1.activeSelf || LampeAn2.activeSelf || LampeAn3.activeSelf || LampeAn4.activeSelf || LampeAn5.activeSelf)
                    {
                        // Resets only while some lamp is lit, so a device already showing zero is
                        // not rewritten every frame. Both needles return to ZeigerMin, every lamp
                        // goes dark, the level becomes 0 and the pitch 1.
                        EMFZeigerAußen.transform.localRotation = Quaternion.Euler(0f,ZeigerMin,0f);
                        LampeAn1.SetActive(false);
                        LampeAus1.SetActive(true);
                        LampeAn2.SetActive(false);
                        LampeAus2.SetActive(true);
                        LampeAn3.SetActive(false);
                        LampeAus3.SetActive(true);
                        LampeAn4.SetActive(false);
                        LampeAus4.SetActive(true);
                        LampeAn5.SetActive(false);
                        LampeAus5.SetActive(true);    
                        EMF_LampenStufe = 0;
                        Audio.pitch = 1f;
                        EMFZeiger.transform.localRotation = Quaternion.Euler(0f,ZeigerMin,0f);             
                    }
                }                
            }
            else
            {
                // No ghost, or no Geist component on it: the same reset, but applied on every
                // call.
                EMFZeigerAußen.transform.localRotation = Quaternion.Euler(0f,ZeigerMin,0f);
                LampeAn1.SetActive(false);
                LampeAus1.SetActive(true);
                LampeAn2.SetActive(false);
                LampeAus2.SetActive(true);
                LampeAn3.SetActive(false);
                LampeAus3.SetActive(true);
                LampeAn4.SetActive(false);
                LampeAus4.SetActive(true);
                LampeAn5.SetActive(false);
                LampeAus5.SetActive(true);    
                EMF_LampenStufe = 0;
                Audio.pitch = 1f;
                EMFZeiger.transform.localRotation = Quaternion.Euler(0f,ZeigerMin,0f);   
            }
        }
    }

    /// <summary>
    /// The PunRPC attribute lets PhotonView.RPC invoke this method by name on each client.
    /// </summary>
    [photon.PunRPC]
    public void RPC_DeviceToggle(bool Toggle)
    {
        EMFan = Toggle;
    }

    /// <summary>
    /// Needs a PhotonView on this object, and the string must match the RPC method's name.
    /// AllViaServer sends through the server to every client, the caller included, so the caller's
    /// EMFan changes only when the call comes back.
    /// </summary>
    public void DeviceToggle(bool Toggle)
    {
        transform.GetComponent<Photon.Pun.PhotonView>().RPC("RPC_DeviceToggle", Photon.Pun.RpcTarget.AllViaServer, Toggle);
    }

    void Update()
    {
        // While EMFan is false nothing here runs, so the display keeps its last state.
        if(EMFan)
        {
            // Shows child 2 and hides child 3, writing only when either is in the wrong state.
            if(transform.GetChild(2).gameObject.activeSelf == false || transform.GetChild(3).gameObject.activeSelf == true)
            {
                transform.GetChild(2).gameObject.SetActive(true);
                transform.GetChild(3).gameObject.SetActive(false);
            }
            if(Debug_Mode)
            {
                // On the frame the lookup happens, the distance is not updated, so EMF_Funktion
                // reads the previous value.
                if(Spieler == null)
                {
                    Spieler = GameObject.FindGameObjectWithTag("Player");
                }
                else
                {
                    DistanzZumGeist = Vector3.Distance(Spieler.transform.position, transform.position);
                }
            }
            else
            {
                // FindGameObjectWithTag returns null when nothing carries the tag. The lookup then
                // repeats next frame, and EMF_Funktion shows the reset display in the meantime.
                if (Geist == null)
                {
                    Geist = GameObject.FindGameObjectWithTag("Geist");
                }
                else
                {
                    DistanzZumGeist = Vector3.Distance(Geist.transform.position, transform.position);
                }
            }
            EMF_Funktion();
        }   
    } 
}
