/*
 * Turns mouse movement into first-person look: horizontal motion yaws playerbody and vertical
 * motion pitches this transform, clamped to ±90 degrees. Menu objects found by name in the scene
 * are checked each frame, and looking pauses while any of them is open. An object named TLLicht
 * waits five seconds, then borrows menu and JoinHUD from the player's active camera and afterwards
 * applies only pitch. Sensitivity comes from saved data and follows the options menu while the
 * pause menu is open.
 */
using System.Collections;
using Photon.Pun;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Mausblick : MonoBehaviourPunCallbacks
{
    public GameObject Player;
    public float mouseSensitivity, mouseSensitivity_Buffer;
    public Transform playerbody;
    public Light Flashlight;
    public Camera cam;
    public GameObject menu, LVLAuswahl, PausenMenu, KleidungKaufenMenu, AutoMenu, JoinHUD, Buch, KaufMenu, Interaktionsmenu;
    public bool menuName;
    public string Szenenname;
    public GameObject AktiveCam;
    public bool AktiveCamGefunden;
    public Vector3 MausFreezePos;
    public bool MausFreeze;
    public float xRotation, xRotation_Buffer;
    public float MausMultiplikator;
    public GameObject WarteAufMitSpielerMenu;
    public bool WarteAufMitSpielerMenu_Bool;

    void Awake()
    {
        // Each menu is the first child of a named scene object; if a name is missing,
        // GameObject.Find returns null and the chained access throws.
        JoinHUD = GameObject.Find("PhotonNetzwerk").transform.GetComponent<PhotonLobby>().JoinHUD;
        Buch = GameObject.Find("Buch").transform.GetChild(0).transform.gameObject;
        KaufMenu = GameObject.Find("Kaufen").transform.GetChild(0).gameObject;
        LVLAuswahl = GameObject.Find("PhotonNetzwerk").transform.GetComponent<PhotonLobby>().Zeitung;
        PausenMenu = GameObject.Find("PhotonNetzwerk").transform.GetComponent<PhotonLobby>().PausenMenu.transform.GetChild(0).gameObject;
        KleidungKaufenMenu = GameObject.Find("Kleidung").transform.GetChild(0).gameObject;
        AutoMenu = GameObject.Find("Autofarbe").transform.GetChild(0).gameObject;
    }

    // Start is called before the first frame update
    void Start()
    {
        // The saved value is stored as text and parsed here; when nothing is saved, it falls back
        // to 100.
        mouseSensitivity = float.Parse(DataToSave.Load("MausEmpfindlichkeit", "100"));
        Szenenname = SceneManager.GetActiveScene().name;
        // Every object except TLLicht hides its own menu at start; TLLicht takes its menu later
        // from the active camera.
        if (gameObject.name != "TLLicht")
        {
            menu.SetActive(false);
        }
        if (gameObject.name == "TLLicht")
        {
            AktiveCamGefunden = false;
            StartCoroutine(TLLichtAktiveCam());
        }
    }

    void OnSceneFinishedLoading(Scene scene, LoadSceneMode mode)
    {
        StartCoroutine(FindeMissingGO());
    }
    public IEnumerator FindeMissingGO()
    {
        yield return new WaitForSeconds(0f);
        JoinHUD = GameObject.Find("PhotonNetzwerk").transform.GetComponent<PhotonLobby>().JoinHUD;
        Buch = GameObject.Find("Buch").transform.GetChild(0).transform.gameObject;
        KaufMenu = GameObject.Find("Kaufen").transform.GetChild(0).gameObject;
        KleidungKaufenMenu = GameObject.Find("Kleidung").transform.GetChild(0).gameObject;
        AutoMenu = GameObject.Find("Autofarbe").transform.GetChild(0).gameObject;
    }

    public IEnumerator TLLichtAktiveCam()
    {
        // After five seconds the active camera is read from Spieler, and until AktiveCamGefunden
        // turns true at the end, Update does no looking for this object.
        yield return new WaitForSeconds(5f);
        AktiveCam = Player.transform.GetComponent<Spieler>().AktiveKamera.gameObject;
        menu = AktiveCam.transform.GetComponent<Mausblick>().menu;
        PausenMenu = GameObject.Find("PhotonNetzwerk").transform.GetComponent<PhotonLobby>().PausenMenu.transform.GetChild(0).gameObject;
        JoinHUD = AktiveCam.transform.GetComponent<Mausblick>().JoinHUD;
        AktiveCamGefunden = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (PausenMenu.activeSelf == true)
        {
            // While the pause menu is open, sensitivity is copied each frame from the options
            // component on its parent, so a change takes effect at once.
            if (PausenMenu.transform.parent.GetComponent<Optionen_Steuerung>().mouseSensitivity != mouseSensitivity)
            {
                mouseSensitivity = PausenMenu.transform.parent.GetComponent<Optionen_Steuerung>().mouseSensitivity;
            }
        }

        if (JoinHUD == null || AutoMenu == null || KleidungKaufenMenu == null || Buch == null || KaufMenu == null)
        {
            // This starts a new lookup every frame while any reference is null, so several lookups
            // can be pending at the same time.
            StartCoroutine(FindeMissingGO());
        }
        if (MausFreeze)
            if (MausFreezePos != new Vector3(0, 0, 0))
            {
                playerbody.LookAt(new Vector3(MausFreezePos.x, playerbody.transform.position.y, MausFreezePos.z));
            }

        // WarteAufMitSpielerMenu_Bool is true when the waiting-for-players panel is hidden, or
        // when the scene is a menu or loading scene, and every look branch requires it. On the
        // frame the panel is first found, the flag keeps its old value.
        if (SceneManager.GetActiveScene().name != "MainMenu" && SceneManager.GetActiveScene().name != "Loading" && SceneManager.GetActiveScene().name != "MainMenuAfterStart")
        {
            if (WarteAufMitSpielerMenu == null)
            {
                WarteAufMitSpielerMenu = GameObject.Find("WarteAufSpieler").transform.GetChild(0).gameObject;
            }
            else
            {
                if (WarteAufMitSpielerMenu.activeSelf == false)
                {
                    WarteAufMitSpielerMenu_Bool = true;
                }
                else
                {
                    WarteAufMitSpielerMenu_Bool = false;
                }
            }
        }
        else
        {
            WarteAufMitSpielerMenu_Bool = true;
        }

        if (gameObject.name != "TLLicht")
        {
            // Szenenname was captured in Start, while MainMenuAfterStart is checked against the
            // live scene name.
            if (Szenenname == "MainMenu" || SceneManager.GetActiveScene().name == "MainMenuAfterStart")
            {
                if (menu.activeSelf != true && PausenMenu.activeSelf != true && LVLAuswahl.activeSelf != true && KleidungKaufenMenu.activeSelf != true && JoinHUD.activeSelf != true && Buch.activeSelf != true && AutoMenu.activeSelf != true && KaufMenu.activeSelf != true && MausFreeze != true && Interaktionsmenu.activeSelf != true && WarteAufMitSpielerMenu_Bool == true)
                {
                    // Get mouse movement on axis
                    float mouseX = Input.GetAxis("Mouse X") * mouseSensitivity * MausMultiplikator;
                    // No frame time is applied: an axis value of 0.5 with sensitivity 100 and
                    // multiplier 0.01 gives 0.5 degrees.
                    float mouseY = Input.GetAxis("Mouse Y") * mouseSensitivity * MausMultiplikator;

                    // Rotate the player along the Y axis depending on mouse movement (we rotate the whole player body)
                    playerbody.Rotate(Vector3.up * mouseX);

                    // Grab the X rotation and move it correspondingly to the mouse movement to calculate rotation along x
                    xRotation -= mouseY;
                    // Moving the mouse up lowers xRotation and tilts the view up; the clamp stops
                    // it at straight up or down so it cannot flip over.
                    xRotation = Mathf.Clamp(xRotation, -90f, 90f);
                    transform.localRotation = Quaternion.Euler(xRotation, 0f, 0f);
                }
            }
            else
            {
                // Outside the main menus, only the player's MenüOffen flag gates looking.
                if (Player.transform.GetComponent<Steuerrung>().MenüOffen != true)
                {
                    // Get mouse movement on axis
                    if (Player != null)
                    {
                        float mouseX = Input.GetAxis("Mouse X") * mouseSensitivity * MausMultiplikator;
                        float mouseY = Input.GetAxis("Mouse Y") * mouseSensitivity * MausMultiplikator;

                        // Rotate the player along the Y axis depending on mouse movement (we rotate the whole player body)
                        playerbody.Rotate(Vector3.up * mouseX);

                        // Grab the X rotation and move it correspondingly to the mouse movement to calculate rotation along x
                        xRotation -= mouseY;
                        xRotation = Mathf.Clamp(xRotation, -90f, 90f);
                        transform.localRotation = Quaternion.Euler(xRotation, 0f, 0f);
                    }
                }
            }
        }
        else
        {
            // TLLicht never yaws the body; it applies only its own pitch, and its menu check
            // leaves out Buch, Interaktionsmenu and MausFreeze.
            if (AktiveCamGefunden == true)
            {
                if (menu.activeSelf != true && PausenMenu.activeSelf != true && LVLAuswahl.activeSelf != true && KleidungKaufenMenu.activeSelf != true && JoinHUD.activeSelf != true && KaufMenu.activeSelf != true && AutoMenu.activeSelf != true && WarteAufMitSpielerMenu_Bool == true)
                {
                    float mouseY = Input.GetAxis("Mouse Y") * mouseSensitivity * MausMultiplikator;
                    xRotation -= mouseY;
                    xRotation = Mathf.Clamp(xRotation, -90f, 90f);
                    transform.localRotation = Quaternion.Euler(xRotation, 0f, 0f);
                }
            }
        }
    }
}
