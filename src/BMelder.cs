/*
 * Sets up a light-beam sensor. Once the object's yaw is near a right angle, it casts a ray forward
 * and sizes a new trigger box and a beam visual from the distance to the first hit.
 * ErstelleCollider does the setup and retries every frame until it hits a suitable surface, while
 * ColliderErstellt and ErstelleColliderImGange stop Start and Update from launching overlapping
 * runs. Update keeps the light's range matched to the box. A collider entering the trigger sends a
 * networked call that plays the alarm on every client, unless it is a ghost whose
 * ReagiertAufBMelder is false.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Rendering.HighDefinition;
using Photon.Pun;

public class BMelder : MonoBehaviour
{
    public Vector3 VonKoordinaten;
    public Vector3 BisKoordinaten;
    public GameObject AngedocktAuf;
    public GameObject GetroffenAuf;
    public AudioSource Audio;
    public LayerMask Möbel;
    public LayerMask Triggers;
    public float EigenerWinkel;
    public float BoxX;
    public float BoxY;
    public float BoxZ;
    public bool Round90;
    public bool Round270;
    public bool Round0;
    public bool Round180;
    public Light Laser;
    public Component NeuerCollider;
    public bool ColliderErstellt;
    public bool ErstelleColliderImGange;
    public GameObject LaserBeam;
    public float ToleranzFürWinkelberechnung;
    public float WinkelBerechnung_Euler;
    public float WinkelBerechnung;
    // Start is called before the first frame update
    void Start()
    {
        Möbel = LayerMask.GetMask("Ignore Raycast");
        float Winkel90 = Mathf.Round(90);

        float Winkel0 = transform.rotation.eulerAngles.y;

        float Winkel270 = Mathf.Round(270);

        if(transform.rotation.eulerAngles.y != Mathf.Round(0))
        {
            float Winkel360 = Mathf.Round(360);
        }

        float Winkel180 = Mathf.Round(180);

        if (!ErstelleColliderImGange)
        {
            StartCoroutine(ErstelleCollider());
        }
    }

    // Update is called once per frame
    void Update()
    { 
        if (GetComponent<Collider>() == null)
        {
            if (!ErstelleColliderImGange)
            {
                StartCoroutine(ErstelleCollider());
            }
        }
        else
        {
            // Range comes from the box: a 4-unit hit straight ahead gives size.z 100 and center.z
            // 48, so the range is (100 - 48) / 25 * 2 = 4.16. This branch reads NeuerCollider, so
            // it expects the collider found on this object to be the one the coroutine added.
            if (Laser.range != (NeuerCollider.GetComponent<BoxCollider>().size.z - NeuerCollider.GetComponent<BoxCollider>().center.z) / 25 * 2)
            {
                Laser.range = (NeuerCollider.GetComponent<BoxCollider>().size.z - NeuerCollider.GetComponent<BoxCollider>().center.z) / 25 * 2;
            }
        }
    }
    private IEnumerator ErstelleCollider()
    {
        if (!ColliderErstellt && !ErstelleColliderImGange)
        {
            // Set before the first yield, so a call from Update in the same frame sees the run in
            // progress and starts no other.
            ErstelleColliderImGange = true;

            yield return new WaitForEndOfFrame();

            Vector3 fwd = transform.TransformDirection(Vector3.forward);
            Debug.DrawRay(transform.position, fwd * 500f, Color.green);

            // The yaw in degrees snaps to 0, 90, 180, 270 or 360 only when it lies strictly within
            // the tolerance of one of them; a yaw near none of them leaves EigenerWinkel at its
            // previous value. If the tolerance lets two ranges overlap, the later check wins.
            WinkelBerechnung = transform.rotation.eulerAngles.y;
            // This is the quaternion's y component, not an angle in degrees.
            WinkelBerechnung_Euler = transform.rotation.y;

            if (WinkelBerechnung - 0 < ToleranzFürWinkelberechnung && WinkelBerechnung - 0 > -ToleranzFürWinkelberechnung)
            {
                float Winkel = WinkelBerechnung;

                EigenerWinkel = 0;
            }
            if (WinkelBerechnung - 360 < ToleranzFürWinkelberechnung && WinkelBerechnung - 360 > -ToleranzFürWinkelberechnung)
            {
                float Winkel = WinkelBerechnung;

                EigenerWinkel = 360;
            }

            if (WinkelBerechnung - 90 < ToleranzFürWinkelberechnung && WinkelBerechnung - 90 > -ToleranzFürWinkelberechnung)
            {
                float Winkel = WinkelBerechnung;

                EigenerWinkel = 90;
            }

            if (WinkelBerechnung - 270 < ToleranzFürWinkelberechnung && WinkelBerechnung - 270 > -ToleranzFürWinkelberechnung)
            {
                float Winkel = WinkelBerechnung;

                EigenerWinkel = 270;
            }

            if (WinkelBerechnung - 180 < ToleranzFürWinkelberechnung && WinkelBerechnung - 180 > -ToleranzFürWinkelberechnung)
            {
                float Winkel = WinkelBerechnung;

                EigenerWinkel = 180;
            }

            RaycastHit hit;
            // Looks up to 100 units ahead on every layer except those in Triggers.
            if (Physics.Raycast(transform.position, fwd, out hit, 100.0f, ~Triggers))
            {
                // Hits on objects tagged Player, Geräusch or Geist are skipped and the setup is
                // retried, so the box is measured only against other surfaces.
                if (hit.transform.gameObject.tag != "Player" && hit.transform.gameObject.tag != "Geräusch" && hit.transform.gameObject.tag != "Geist")
                { 
                if (EigenerWinkel == 90)
                {
                    Round90 = true;
                    // At 90 degrees the forward axis is world x, so x and z are swapped to put the
                    // hit distance into z, the box's local forward. For a level ray hitting a wall
                    // 4 units away, the offset is (0, 0, 4), the size (0, 0, 100) and the center
                    // (0, 0, 48).
                    VonKoordinaten = new Vector3(transform.position.z, transform.position.y, transform.position.x);
                    BisKoordinaten = new Vector3(hit.point.z, hit.point.y, hit.point.x);

                    NeuerCollider = gameObject.AddComponent(typeof(BoxCollider));
                    transform.GetComponent<BoxCollider>().isTrigger = true;
                    transform.GetComponent<BoxCollider>().size = (BisKoordinaten - VonKoordinaten) * 25;
                    transform.GetComponent<BoxCollider>().center = (BisKoordinaten - VonKoordinaten) * 12;
                    // ColliderErstellt is set only in the four angle branches. After a successful
                    // run ErstelleColliderImGange also stays true, so Update starts no further
                    // runs.
                    ColliderErstellt = true;

                    LaserBeam.transform.localScale = (BisKoordinaten - VonKoordinaten) * 25;
                    LaserBeam.transform.localScale = new Vector3(1, LaserBeam.transform.localScale.z/2, 1);
                    // The first scale assignment only supplies the z offset. The final scale is
                    // (1, half of it, 1), and the beam moves forward by that half, so 100 gives a
                    // y scale of 50 and a local z of 50.
                    LaserBeam.transform.localPosition = new Vector3(0, LaserBeam.transform.localPosition.y, LaserBeam.transform.localScale.y);
                }

                if (EigenerWinkel == 270)
                {
                    Round270 = true;
                    VonKoordinaten = new Vector3(transform.position.z, transform.position.y, transform.position.x);
                    BisKoordinaten = new Vector3(hit.point.z, hit.point.y, hit.point.x);

                    NeuerCollider = gameObject.AddComponent(typeof(BoxCollider));
                    transform.GetComponent<BoxCollider>().isTrigger = true;
                    // Facing world minus x, the subtraction is reversed so that the box size and
                    // center stay positive along z.
                    transform.GetComponent<BoxCollider>().size = (VonKoordinaten - BisKoordinaten) * 25;
                    transform.GetComponent<BoxCollider>().center = (VonKoordinaten - BisKoordinaten) * 12;
                    ColliderErstellt = true;

                    LaserBeam.transform.localScale = (BisKoordinaten - VonKoordinaten) * 25;
                    LaserBeam.transform.localScale = new Vector3(1, LaserBeam.transform.localScale.z/2, 1);
                    // The beam scale still uses Bis minus Von, so its y comes out negative here,
                    // and negating it gives a positive local z: a 4-unit hit gives scale y -50 and
                    // local z 50.
                    LaserBeam.transform.localPosition = new Vector3(0, LaserBeam.transform.localPosition.y, -LaserBeam.transform.localScale.y);
                }

                // 0 and 360 both face world z, so positions are used without swapping.
                if (EigenerWinkel == 0 || EigenerWinkel == 360)
                {
                    Round0 = true;
                    VonKoordinaten = transform.position;
                    BisKoordinaten = hit.point;

                    NeuerCollider = gameObject.AddComponent(typeof(BoxCollider));
                    transform.GetComponent<BoxCollider>().isTrigger = true;
                    transform.GetComponent<BoxCollider>().size = (BisKoordinaten - VonKoordinaten) * 25;
                    transform.GetComponent<BoxCollider>().center = (BisKoordinaten - VonKoordinaten) * 12;
                    ColliderErstellt = true;

                    LaserBeam.transform.localScale = (BisKoordinaten - VonKoordinaten) * 25;
                    LaserBeam.transform.localScale = new Vector3(1, LaserBeam.transform.localScale.z/2, 1);
                    LaserBeam.transform.localPosition = new Vector3(0, LaserBeam.transform.localPosition.y, LaserBeam.transform.localScale.y);
                }

                if (EigenerWinkel == 180)
                {
                    Round180 = true;
                    VonKoordinaten =  transform.position;
                    BisKoordinaten = hit.point;

                    NeuerCollider = gameObject.AddComponent(typeof(BoxCollider));
                    transform.GetComponent<BoxCollider>().isTrigger = true;
                    // Facing world minus z, the reversed subtraction keeps size and center
                    // positive, as in the 270 case.
                    transform.GetComponent<BoxCollider>().size = (VonKoordinaten - BisKoordinaten) * 25;
                    transform.GetComponent<BoxCollider>().center= (VonKoordinaten - BisKoordinaten) * 12;
                    ColliderErstellt = true;

                    LaserBeam.transform.localScale = (BisKoordinaten - VonKoordinaten) * 25;
                    LaserBeam.transform.localScale = new Vector3(1, LaserBeam.transform.localScale.z/2, 1);
                    LaserBeam.transform.localPosition = new Vector3(0, LaserBeam.transform.localPosition.y, -LaserBeam.transform.localScale.y);
                }

                GetroffenAuf = hit.transform.gameObject;
                }
                else
                {
                    // Clearing the flag lets the new run pass its guard; the new run starts at
                    // once and waits a frame before casting again.
                    ErstelleColliderImGange = false;
                    StartCoroutine(ErstelleCollider());
                }
            }
            else
            {
                // Nothing hit within 100 units: waits a frame, then retries until something is
                // hit.
                yield return new WaitForEndOfFrame();
                ErstelleColliderImGange = false;
                StartCoroutine(ErstelleCollider());
            }
        }
        else
        {
            // Reached when a box already exists or a run is in progress; it only ends after a
            // frame.
            yield return new WaitForEndOfFrame();
        }
    }

    void OnTriggerEnter(Collider other)
    {
        // Ghosts set off the sensor only when their ReagiertAufBMelder is true; any other entering
        // collider always does.
        if (other.gameObject.tag == "Geist")
        {
            if(other.transform.GetComponent<Geist>().ReagiertAufBMelder == true)
            {
                if(Audio.isPlaying == false)
                {
                    // The sound is requested through the server for all clients, and the local
                    // isPlaying check stops repeated entries from sending more calls while it
                    // plays.
                    transform.GetComponent<PhotonView>().RPC("RPC_BMelderSound", RpcTarget.AllViaServer);
                }
            }
        }
        else
        {
            if (Audio.isPlaying == false)
            {
                transform.GetComponent<PhotonView>().RPC("RPC_BMelderSound", RpcTarget.AllViaServer);
            }
        }
    }

    [PunRPC]
    public void RPC_BMelderSound()
    {
        // Checked again on each receiving client, because that client's own audio may already be
        // playing.
        if (Audio.isPlaying == false)
        {
            Audio.Play();
        }
    }
}
