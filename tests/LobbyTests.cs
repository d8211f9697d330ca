using System.Linq;
using Photon.Pun;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

public class LobbyTests
{
    readonly ITestOutputHelper o;
    public LobbyTests(ITestOutputHelper o) { this.o = o; }

    /// <summary>The own player once it has spawned in a room.</summary>
    static GameObject Eigener() => GameObject.FindGameObjectsWithTag("Player").FirstOrDefault(p => p.GetComponent<PhotonView>().IsMine);

    /// <summary>Turns the player by moving the mouse sideways (Mausblick: 0.1 degree per delta unit at the default sensitivity).</summary>
    static void Drehen(float grad) { Input.HostMouseDelta(new Vector2(grad * 10, 0)); Engine.Step(2); }

    /// <summary>A left click with the mouse.</summary>
    static void Klick() { Input.HostMouseButton(0, true); Engine.Step(); Input.HostMouseButton(0, false); Engine.Step(); }

    [Fact]
    public void StartOfflineUndJoinGehtOnline()
    {
        using (Spielumgebung.Booten())
        {
            Assert.True(Spielumgebung.Bis(() => Eigener() != null));
            Assert.True(PhotonNetwork.OfflineMode);
            Assert.True(PhotonNetwork.InRoom);
            Assert.True(GameObject.Find("PhotonNetzwerk").GetComponent<PhotonLobby>().Photon_OfflineMode);
            var offline = Eigener();
            Engine.Step(10);
            Spielumgebung.Taste(KeyCode.Tab);
            Drehen(180);
            o.WriteLine(offline.transform.forward + " " + Camera.main.transform.position + " " + Camera.main.transform.forward);
            var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            o.WriteLine(Physics.Raycast(ray, out hit, 50) + " " + (hit.collider ? hit.collider.name : "-") + " lobby offline " + GameObject.Find("PhotonNetzwerk").GetComponent<PhotonLobby>().Photon_OfflineMode);
            Klick();
            Engine.Step(5);
            o.WriteLine("after click offline=" + PhotonNetwork.OfflineMode + " inroom=" + PhotonNetwork.InRoom + " " + PhotonNetwork.NetworkClientState);
            Assert.True(Spielumgebung.Bis(() => Eigener() != null && Eigener() != offline, 300));
            Assert.False(PhotonNetwork.OfflineMode);
            Assert.True(PhotonNetwork.InRoom);
            Assert.False(GameObject.Find("PhotonNetzwerk").GetComponent<PhotonLobby>().Photon_OfflineMode);
            Assert.Single(GameObject.FindGameObjectsWithTag("Player"));
            foreach (var e in Engine.Exceptions.Take(5)) o.WriteLine(e.ToString());
            Assert.Empty(Engine.Exceptions);
        }
    }
}
