/*
 * Keeps one networked car in the main menu. Each frame, if no object named "Auto" exists and no
 * save is flagged as existing, it spawns the SpawnMainMenu/Auto prefab through Photon at the spawn
 * marker's position and rotation.
 */
using UnityEngine;
using Photon.Pun;

public class SpawnObjectMainMenu : MonoBehaviour
{
    public GameObject Auto;
    public GameObject AutoSpwan;
    public GameObject GeistCreator;
    public GameObject PostProcessing;
    public GameObject PhotonLobby;

    public GameObject AutoFarbe;
    public GameObject Kleidung;
    public GameObject Kaufen;
    public GameObject Buch;

    public GameObject DebugOBj;
    public GameObject Fazit;
    public GameObject JoinMenu;

    public GameObject LevelAuswahl;
    public GameObject PauseMenu;

    public bool SpeicherStandExistiertBereits;

 

    private void Awake()
    {

        
    }

    // Update is called once per frame
    void Update()
    {
        if (GameObject.Find("Auto") == null && SpeicherStandExistiertBereits == false)
        {
            var AutoReferenz = PhotonNetwork.Instantiate(System.IO.Path.Combine("SpawnMainMenu", "Auto"), AutoSpwan.transform.position, AutoSpwan.transform.rotation, 0);

            // The rename is what stops repeated spawning. Instantiated clones get a "(Clone)"
            // suffix, so without it the Find check would fail every frame.
            AutoReferenz.name = "Auto";
        }
    }
}
