/*
 * Lets a player pull a drawer along its local z axis with vertical mouse movement, between the
 * start position and an end position fixed in Start. While Benutzer and Player are set, Update
 * reads Mouse Y and pins the player's Mausblick freeze point to the drawer. LateUpdate clamps the
 * position, moves the drawer by -mouseY × speed and hides the cursor. Releasing the left mouse
 * button clears Benutzer and shows the cursor again. NeuerBesitzer takes network ownership of the
 * drawer's PhotonView.
 */
using UnityEngine;
using Photon.Pun;

public class Schublade : MonoBehaviour
{
    public float Distanz;
    public bool LangerWeg;
    public bool KurzerWeg;
    public PhotonView PV;
    public bool InUse;
    public GameObject Player;
    public float speed;
    public int orientation;
    public float mouseY;
    public bool MausDrüber;
    public GameObject MausFreezeObj;
    public GameObject Benutzer;
    public UnityEngine.Vector3 StartPos;
    public UnityEngine.Vector3 Endpos;
    // Start is called before the first frame update
    void Start()
    {
        PV = GetComponent<PhotonView>();
        StartPos = transform.localPosition;
        speed = 0.1f;
        // Travel is 1 for LangerWeg, otherwise 0.2 for KurzerWeg, otherwise 0.3. LangerWeg wins
        // when both are set. For example, a drawer at local z 0.5 with neither flag gets an Endpos
        // z of 0.8.
        if (LangerWeg == false)
        {
            if(KurzerWeg == false)
            {
                Distanz = 0.3f;
            }
            else
            {
                Distanz = 0.2f;
            }
            
        }
        else
        {
            Distanz = 1f;
        }
        Endpos = new UnityEngine.Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z + Distanz);

    }

    // Update is called once per frame
    void Update()
    {
        if(MausFreezeObj != transform.gameObject)
        {
            MausFreezeObj = transform.gameObject;
        }
        {
            if(Benutzer != null && Player != null)
            {
                // Player's child at index 1 must carry Mausblick.
                Player.transform.GetChild(1).transform.GetComponent<Mausblick>().MausFreezePos = MausFreezeObj.transform.position;
                mouseY = Input.GetAxis("Mouse Y");
            }
            else
            {
                // Resetting mouseY means that, with Benutzer set but no Player, LateUpdate applies
                // no movement.
                if(mouseY != 0)
                {
                    mouseY = 0;
                }
            }
            if(Input.GetMouseButtonUp(0))
            {
                if(Benutzer != null)
                {
                    Benutzer = null;
                }
                if(Cursor.visible == false)
                {
                    Cursor.visible = true;
                }
            }
        }
    }
    public void NeuerBesitzer()
    {
        PV = GetComponent<PhotonView>();
        if (PV.IsMine == false)
        {
            PV.TransferOwnership(Photon.Pun.PhotonNetwork.LocalPlayer);
            Debug.Log("Schublade: Besitzer bin ich: " + PV.IsMine);
        }
        else
        {
            Debug.Log("Schublade: Besitzer bin ich! (" + PV.IsMine + ")");
        }
    }
    private void LateUpdate()
    {
        // Clamping runs before movement each frame, so any position past either end snaps exactly
        // to StartPos or Endpos.
        if(transform.localPosition.z < StartPos.z)
        {
            transform.localPosition = StartPos;
        }
        if(transform.localPosition.z > Endpos.z)
        {
            transform.localPosition = Endpos;
        }
        if (Benutzer != null)
        {
            if(Cursor.visible == true)
            {
                Cursor.visible = false;
            }
            // Strictly between the ends the drawer moves freely. For example, with speed 0.1 and
            // mouseY -0.5, z grows by 0.05 and the drawer opens further.
            if(transform.localPosition.z < Endpos.z && transform.localPosition.z > StartPos.z)
            {
                transform.localPosition = new UnityEngine.Vector3(Endpos.x, Endpos.y, transform.localPosition.z + (-mouseY * speed));
            }
            else
            {
                 // At an end, only inward movement is allowed: at StartPos only mouseY < 0 opens
                 // it, and at Endpos only mouseY > 0 closes it. These exact equality tests work
                 // because the clamp above sets z to the end values.
                 if(transform.localPosition.z < Endpos.z && transform.localPosition.z == StartPos.z && mouseY < 0)
                {
                    transform.localPosition = new UnityEngine.Vector3(Endpos.x, Endpos.y, transform.localPosition.z + (-mouseY * speed));
                }
                    if (transform.localPosition.z == Endpos.z && transform.localPosition.z > StartPos.z && mouseY > 0)
                    {
                        transform.localPosition = new UnityEngine.Vector3(Endpos.x, Endpos.y, transform.localPosition.z + (-mouseY * speed));
                    }
                
                
               
            }
        }
    }
}
