using System.Collections;
using UnityEngine;
using Photon.Pun;

/// <summary>
/// A door wing turned around its hinge (local y) by vertical mouse movement while a player holds it,
/// kept between its closed rotation and MaxWinkel. It works like the Schublade: Klick claims it and
/// sets Benutzer, Player, BenutzungMöglich and DoorInUse; releasing the left button lets it go. The
/// side the player stands on (SpielerVorTür, set by the TürGriff triggers) decides which way the
/// mouse opens it. A locked door does not move; the creature swings it shut with CloseDoor.
/// </summary>
public class door : MonoBehaviour
{
    public bool verschlossen;
    // True while the wing stands at its closed rotation.
    public bool CloseRot;
    public bool BenutzungMöglich;
    public bool DoorInUse;
    public bool HandDrauf;
    public bool SpielerVorTür;
    public GameObject Benutzer;
    public GameObject Player;
    public GameObject MausFreezeObj;
    public PhotonView PV;
    public float Winkel;
    public float MaxWinkel = 90f;
    public float speed;
    public float mouseY;
    public Vector3 StartRot;

    // Start is called before the first frame update
    void Start()
    {
        // The door's PhotonView sits on its parent, next to DoorClosed; Geist checks the same view
        // before closing the door.
        PV = transform.parent.transform.GetComponent<PhotonView>();
        // The rotation the wing has in the scene counts as closed.
        StartRot = transform.localEulerAngles;
        speed = 10f;
        CloseRot = true;
    }

    // Update is called once per frame
    void Update()
    {
        // Mouse input is read only while the door is claimed, marked usable by a click in range and
        // held in range. Otherwise it is zeroed, so the door stops.
        if (Benutzer != null && Player != null && BenutzungMöglich && DoorInUse && !verschlossen)
        {
            Player.transform.GetChild(1).transform.GetComponent<Mausblick>().MausFreezePos = MausFreezeObj.transform.position;
            mouseY = Input.GetAxis("Mouse Y");
        }
        else
        {
            if (mouseY != 0)
            {
                mouseY = 0;
            }
        }
        // Releasing the left button ends use and brings the cursor back.
        if (Input.GetMouseButtonUp(0))
        {
            if (Benutzer != null)
            {
                Benutzer = null;
                Cursor.visible = true;
            }
            Player = null;
            BenutzungMöglich = false;
            DoorInUse = false;
            HandDrauf = false;
        }
    }

    private void LateUpdate()
    {
        if (Benutzer != null)
        {
            if (Cursor.visible == true)
            {
                Cursor.visible = false;
            }
            if (mouseY != 0)
            {
                // In front of the door pushing the mouse forward opens it; behind it pulling back
                // does. A mouseY of 2 turns the wing by 20 degrees.
                if (SpielerVorTür)
                {
                    Drehen(Winkel + mouseY * speed);
                }
                else
                {
                    Drehen(Winkel - mouseY * speed);
                }
            }
        }
    }

    /// <summary>
    /// Sets the opening angle, clamped between closed (0) and MaxWinkel, and turns the wing.
    /// </summary>
    void Drehen(float NeuerWinkel)
    {
        Winkel = Mathf.Clamp(NeuerWinkel, 0, MaxWinkel);
        transform.localRotation = Quaternion.Euler(StartRot.x, StartRot.y + Winkel, StartRot.z);
        CloseRot = Winkel == 0;
    }

    /// <summary>
    /// The player dragging the door becomes its owner, whose rotation the other clients follow.
    /// </summary>
    public void NeuerBesitzer()
    {
        if (PV.IsMine == false)
        {
            PV.TransferOwnership(PhotonNetwork.LocalPlayer);
        }
    }

    /// <summary>
    /// The creature slams the door: a player holding it loses it, and the wing swings shut at 180
    /// degrees per second. Geist runs it on the owner of the door only.
    /// </summary>
    public IEnumerator CloseDoor()
    {
        Benutzer = null;
        Player = null;
        DoorInUse = false;
        HandDrauf = false;
        while (Winkel > 0)
        {
            Drehen(Winkel - 180f * Time.deltaTime);
            yield return null;
        }
    }
}
