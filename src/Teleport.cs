using UnityEngine;
using Photon.Pun;

public class Teleport : MonoBehaviour
{

    public GameObject PlayerSpawn;
    public GameObject PlayerSpawnTP;
    public Vector3 PosVorTeleport;

    public bool teleportiert;

    // Start is called before the first frame update
    void Start()
    {
        PlayerSpawn = GameObject.Find("PlayerSpawner");
    }



    // Gibt Aufgabe an RPC weiter.
    public void TeleportAusTraumland(Vector3 PosVorTeleportAufgabe)
    {
        // Teleport Code gesendet an RPC, RpcTarget.AllViaServer = 5.
        PosVorTeleport = PosVorTeleportAufgabe;
        // AllViaServer sends the call through the server, so every client runs it, the sender
        // included. Clients get it in the server's order along with other server-relayed calls.
        this.GetComponent<PhotonView>().RPC("RPC_TeleportAusTraumland", RpcTarget.AllViaServer, PosVorTeleport);
    }



    // Gibt Aufgabe an RPC weiter.
    public void TeleportZumSpawn()
    {
        // Teleport Code gesendet an RPC, RpcTarget.AllViaServer = 5.
        this.GetComponent<PhotonView>().RPC("RPC_TeleportZumSpawn", RpcTarget.AllViaServer);
    }



    // Gibt Aufgabe an RPC weiter.
    public void TeleportZumSpawnTP()
    {
        if(PlayerSpawnTP == null)
        {
            PlayerSpawnTP = GameObject.Find("PlayerSpawnTP");
        }

        // Teleport Code gesendet an RPC, RpcTarget.AllViaServer = 5.
        this.GetComponent<PhotonView>().RPC("RPC_TeleportZumSpawnTP", RpcTarget.AllViaServer);
    }



    // Gibt Aufgabe an RPC weiter.
    public void TeleportTodObjekt(Vector3 PosVorTeleportAufgabe)
    {
        // Teleport Code gesendet an RPC, RpcTarget.AllViaServer = 5.
        this.GetComponent<PhotonView>().RPC("RPC_TeleportTodObjekt", RpcTarget.AllViaServer, PosVorTeleportAufgabe);
    }



    // Teleportiert das Geist-Objekt des Spielers an die übergebene Position.
    [PunRPC]
    public void RPC_TeleportTodObjekt(Vector3 PosVorTeleportAufgabe)
    {
        // Only a player with a Tot object is moved. Otherwise the call changes nothing.
        if (transform.GetComponent<Spieler>().Tot != null)
        {
            transform.GetComponent<Spieler>().Tot.transform.position = PosVorTeleportAufgabe;
        }
    }



    // Teleportiert zum Spawnpoint.
    [PunRPC]
    public void RPC_TeleportZumSpawn()
    {
        if(PlayerSpawn == null)
        {
            GameObject.Find("PlayerSpawner");
        }

        // The spawner is looked up again on every call, so a newly loaded scene's spawner is used.
        // If none is found, the position stays as it is.
        PlayerSpawn = GameObject.Find("PlayerSpawner");
        if (PlayerSpawn != null)
        {
            transform.position = PlayerSpawn.transform.position;
        }
    }



    // Teleportiert zum Spawnpoint.
    [PunRPC]
    public void RPC_TeleportZumSpawnTP()
    {
        // The flag stays true until RPC_TeleportAusTraumland clears it on every client.
        teleportiert = true;
        PlayerSpawnTP = GameObject.Find("PlayerSpawnTP");
        transform.position = PlayerSpawnTP.transform.position;
    }



    // Teleportiert zur übergebenen Position zurück.
    [PunRPC]
    public void RPC_TeleportAusTraumland(Vector3 Pos)
    {
        teleportiert = false;
        PosVorTeleport = Pos;
        transform.position = PosVorTeleport;
        // Every client resets this Spieler flag after moving the player back.
        transform.GetComponent<Spieler>().BereitsTeleportiertTraumland = false;
    }
}
