// Stand-in for PUN's PhotonNetwork: a local "server" on this machine where connecting, lobby and rooms succeed and the local player is master client.
using System;
using System.Collections.Generic;
using System.Linq;
using Photon.Realtime;
using UnityEngine;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

namespace Photon.Pun
{
    public class ServerSettings { public AppSettings AppSettings = new AppSettings(); }

    /// <summary>Hidden object ("PhotonMono") that hands the server's answers to the game in LateUpdate, as PUN's PhotonHandler does.</summary>
    public class PhotonHandler : MonoBehaviour
    {
        void LateUpdate() => PhotonNetwork.Dispatch();
    }

    /// <summary>
    /// Online, the answers (connect, lobby, room, ViaServer RPCs, property updates) arrive at the next
    /// dispatch in PhotonHandler.LateUpdate; in offline mode they run at once, as in PUN.
    /// </summary>
    public static class PhotonNetwork
    {
        public const int MAX_VIEW_IDS = 1000;
        public static ServerSettings PhotonServerSettings = new ServerSettings();
        public static bool AutomaticallySyncScene;
        public static ClientState NetworkClientState { get; private set; } = ClientState.PeerCreated;
        public static Player LocalPlayer { get; private set; } = new Player(-1, true);
        public static Room CurrentRoom { get; private set; }

        static string region, nick = "";
        static bool offline;
        static int session, lastViewNr;
        static readonly List<object> targets = new List<object>();
        static readonly Queue<Action> incoming = new Queue<Action>();
        static readonly List<GameObject> instantiated = new List<GameObject>();
        static PhotonHandler handler;

        static PhotonNetwork() { Engine.Resetting += StandInReset; }

        public static string NickName { get => nick; set { nick = value ?? ""; LocalPlayer.NickName = nick; } }
        public static bool IsConnected => offline || (NetworkClientState != ClientState.PeerCreated && NetworkClientState != ClientState.Disconnected);
        public static bool IsConnectedAndReady => offline || NetworkClientState == ClientState.ConnectedToMasterServer || NetworkClientState == ClientState.JoinedLobby || NetworkClientState == ClientState.Joined;
        public static bool InRoom => CurrentRoom != null;
        public static bool IsMasterClient => offline || (CurrentRoom != null && CurrentRoom.MasterClientId == LocalPlayer.ActorNumber);
        public static Player MasterClient => offline ? LocalPlayer : CurrentRoom?.GetPlayer(CurrentRoom.MasterClientId);
        public static Player[] PlayerList => CurrentRoom == null ? new Player[0] : CurrentRoom.Players.Values.OrderBy(p => p.ActorNumber).ToArray();
        public static string CloudRegion => IsConnected && !offline ? region : null;

        public static bool OfflineMode
        {
            get => offline;
            set
            {
                if (value == offline) return;
                if (value && IsConnected) { Debug.LogError("Can't start OFFLINE mode while connected!"); return; }
                offline = value;
                if (value) { LocalPlayer.ActorNumber = -1; Callbacks<IConnectionCallbacks>(c => c.OnConnectedToMaster()); return; }
                bool wasInRoom = CurrentRoom != null;
                if (wasInRoom) LeftRoomCleanup();
                CurrentRoom = null; LocalPlayer.ActorNumber = -1;
                if (wasInRoom) Callbacks<IMatchmakingCallbacks>(c => c.OnLeftRoom());
            }
        }

        public static bool ConnectUsingSettings()
        {
            if (offline) { OfflineMode = false; Debug.LogWarning("ConnectUsingSettings() disabled the offline mode. No longer offline."); }
            string fixedRegion = PhotonServerSettings.AppSettings.FixedRegion;
            // When FixedRegion is empty this stub always connects to "eu"; PUN instead pings the
            // available regions and connects to the best one.
            return Connect("ConnectUsingSettings()", string.IsNullOrEmpty(fixedRegion) ? "eu" : fixedRegion);
        }
        public static bool ConnectToRegion(string region) => Connect("ConnectToRegion()", region);

        static bool Connect(string call, string r)
        {
            if (IsConnected) { Debug.LogWarning(call + " failed. Can only connect while in state 'Disconnected'. Current state: " + NetworkClientState); return false; }
            region = r; NetworkClientState = ClientState.ConnectingToMasterServer;
            LocalPlayer.UserId = LocalPlayer.UserId ?? Guid.NewGuid().ToString();
            Answer(() =>
            {
                NetworkClientState = ClientState.ConnectedToMasterServer;
                Callbacks<IConnectionCallbacks>(c => c.OnConnected());
                Callbacks<IConnectionCallbacks>(c => c.OnConnectedToMaster());
            });
            return true;
        }

        public static void Disconnect()
        {
            if (offline) { OfflineMode = false; NetworkClientState = ClientState.Disconnected; Callbacks<IConnectionCallbacks>(c => c.OnDisconnected(DisconnectCause.DisconnectByClientLogic)); return; }
            if (!IsConnected) return;
            bool wasInRoom = CurrentRoom != null;
            if (wasInRoom) LeftRoomCleanup();
            CurrentRoom = null; LocalPlayer.ActorNumber = -1; NetworkClientState = ClientState.Disconnected;
            session++;
            Answer(guarded: false, a: () =>
            {
                if (wasInRoom) Callbacks<IMatchmakingCallbacks>(c => c.OnLeftRoom());
                Callbacks<IConnectionCallbacks>(c => c.OnDisconnected(DisconnectCause.DisconnectByClientLogic));
            });
        }

        public static bool JoinLobby(TypedLobby typedLobby = null)
        {
            if (offline || NetworkClientState != ClientState.ConnectedToMasterServer) { Debug.LogError("JoinLobby() failed. Client is not connected to the Master Server (or in offline mode). State: " + NetworkClientState); return false; }
            NetworkClientState = ClientState.JoiningLobby;
            Answer(() =>
            {
                NetworkClientState = ClientState.JoinedLobby;
                Callbacks<ILobbyCallbacks>(c => c.OnJoinedLobby());
            });
            return true;
        }

        /// <summary>
        /// The lobby and expected-user arguments of CreateRoom and JoinOrCreateRoom are ignored
        /// here; in PUN they pick the lobby the room is listed in and reserve slots for those
        /// users.
        /// </summary>
        public static bool CreateRoom(string roomName, RoomOptions roomOptions = null, TypedLobby typedLobby = null, string[] expectedUsers = null) => Matchmaking("CreateRoom", roomName, roomOptions, true);
        public static bool JoinOrCreateRoom(string roomName, RoomOptions roomOptions, TypedLobby typedLobby, string[] expectedUsers = null) => Matchmaking("JoinOrCreateRoom", roomName, roomOptions, true);
        /// <summary>
        /// Online, this stub's JoinRoom always succeeds and opens a fresh room under that name,
        /// calling only OnJoinedRoom; PUN calls OnJoinRoomFailed when no room of that name exists.
        /// </summary>
        public static bool JoinRoom(string roomName, string[] expectedUsers = null) => Matchmaking("JoinRoom", roomName, null, offline);
        /// <summary>
        /// Online, this stub's JoinRandomRoom never fails: it makes a new room with a random name
        /// and calls OnJoinedRoom. PUN calls OnJoinRandomFailed when no open room matches.
        /// </summary>
        public static bool JoinRandomRoom() => Matchmaking("JoinRandomRoom", offline ? "offline room" : null, null, offline);

        /// <summary>Every room request succeeds on this machine: the local player enters the room as its only player and master client.</summary>
        static bool Matchmaking(string op, string name, RoomOptions options, bool created)
        {
            if (CurrentRoom != null || !IsConnectedAndReady || NetworkClientState == ClientState.Joined)
            {
                Debug.LogError(op + " failed. Client is not on Master Server or not yet ready to call operations (or already in a room). State: " + NetworkClientState);
                return false;
            }
            if (!offline) NetworkClientState = ClientState.Joining;
            Answer(() =>
            {
                CurrentRoom = new Room(name ?? Guid.NewGuid().ToString(), options) { MasterClientId = 1 };
                LocalPlayer.ActorNumber = 1;
                CurrentRoom.Players[1] = LocalPlayer;
                if (!offline) NetworkClientState = ClientState.Joined;
                if (created) Callbacks<IMatchmakingCallbacks>(c => c.OnCreatedRoom());
                Callbacks<IMatchmakingCallbacks>(c => c.OnJoinedRoom());
            });
            return true;
        }

        /// <summary>
        /// The becomeInactive argument is ignored; in PUN it decides whether the player stays in
        /// the room as inactive and can rejoin.
        /// </summary>
        public static bool LeaveRoom(bool becomeInactive = true)
        {
            if (CurrentRoom == null) { Debug.LogWarning("PhotonNetwork.LeaveRoom() failed to leave room: not in a room. State: " + NetworkClientState); return false; }
            if (!offline) NetworkClientState = ClientState.Leaving;
            Answer(() =>
            {
                LeftRoomCleanup();
                CurrentRoom = null; LocalPlayer.ActorNumber = -1;
                if (!offline) NetworkClientState = ClientState.ConnectedToMasterServer;
                Callbacks<IMatchmakingCallbacks>(c => c.OnLeftRoom());
                Callbacks<IConnectionCallbacks>(c => c.OnConnectedToMaster());
            });
            return true;
        }

        /// <summary>Stand-in only: the host lets a remote player of that name enter the current online room with the next
        /// actor number; the room's list takes it and OnPlayerEnteredRoom runs at the next dispatch.</summary>
        public static void HostPlayerEnters(string nickName)
        {
            if (CurrentRoom == null || offline) throw new InvalidOperationException("No online room to enter.");
            var room = CurrentRoom;
            var player = new Player(++room.LastActorNr, false) { NickName = nickName };
            Answer(() => { room.Players[player.ActorNumber] = player; Callbacks<IInRoomCallbacks>(c => c.OnPlayerEnteredRoom(player)); });
        }

        /// <summary>Stand-in only: the remote player of that name leaves the current room; the room's list drops it and
        /// OnPlayerLeftRoom runs at the next dispatch.</summary>
        public static void HostPlayerLeaves(string nickName)
        {
            var player = CurrentRoom?.Players.Values.FirstOrDefault(p => !p.IsLocal && p.NickName == nickName);
            if (player == null) throw new InvalidOperationException("No remote player " + nickName + " in the room.");
            var room = CurrentRoom;
            Answer(() => { room.Players.Remove(player.ActorNumber); Callbacks<IInRoomCallbacks>(c => c.OnPlayerLeftRoom(player)); });
        }

        /// <summary>Loads the scene through the engine's scene loader.</summary>
        public static void LoadLevel(string levelName) => SceneManager.LoadScene(levelName);

        /// <summary>
        /// The group argument is ignored, and the instantiation data only reaches the local views.
        /// In PUN the group sets the interest group, and the data is sent to the other clients.
        /// </summary>
        public static GameObject Instantiate(string prefabName, Vector3 position, Quaternion rotation, byte group = 0, object[] data = null)
        {
            if (CurrentRoom == null) { Debug.LogError("PhotonNetwork.Instantiate() can only instantiate objects when the client is in a room. Client state: " + NetworkClientState); return null; }
            return Spawn(prefabName, position, rotation, data, LocalPlayer.ActorNumber);
        }

        /// <summary>Clones the prefab registered for the path inactive, gives each view a fresh id of the owner, then activates it.</summary>
        static GameObject Spawn(string path, Vector3 position, Quaternion rotation, object[] data, int owner)
        {
            var prefab = Resources.Load<GameObject>(path);
            if (prefab == null) { Debug.LogError("DefaultPool failed to load \"" + path + "\". Make sure it's in a \"Resources\" folder."); return null; }
            if (prefab.GetComponent<PhotonView>() == null) { Debug.LogError("Failed to Instantiate prefab: " + path + ". Prefab must have a PhotonView component."); return null; }
            bool wasActive = prefab.activeSelf;
            if (wasActive) prefab.SetActive(false);
            var go = Object.Instantiate(prefab, position, rotation);
            if (wasActive) prefab.SetActive(true);
            foreach (var view in go.GetComponentsInChildren<PhotonView>(true))
            {
                int id;
                do id = owner * MAX_VIEW_IDS + ++lastViewNr; while (PhotonView.Find(id) != null);
                view.viewIdField = 0;
                view.ViewID = id;
                view.InstantiationData = data;
            }
            instantiated.Add(go);
            if (wasActive) go.SetActive(true);
            return go;
        }

        public static void Destroy(PhotonView targetView) => Destroy(targetView != null ? targetView.gameObject : null);
        public static void Destroy(GameObject targetGo)
        {
            if (targetGo == null) { Debug.LogError("Failed to 'network-remove' GameObject because it's null."); return; }
            var view = targetGo.GetComponent<PhotonView>();
            if (view == null) { Debug.LogError("Failed to 'network-remove' GameObject because has no PhotonView components: " + targetGo); return; }
            if (!view.IsMine && !IsMasterClient) { Debug.LogError("Failed to 'network-remove' GameObject. Client is neither owner nor MasterClient taking over for owner who left: " + view); return; }
            instantiated.Remove(targetGo);
            Object.Destroy(targetGo);
        }

        /// <summary>The buffer of RPCs is not kept (nobody joins later), so there is nothing to clean.</summary>
        public static void CleanRpcBufferIfMine(PhotonView view) { }
        public static PhotonView GetPhotonView(int viewID) => PhotonView.Find(viewID);

        public static void AddCallbackTarget(object target) { if (!(target is PhotonView) && !targets.Contains(target)) targets.Add(target); }
        public static void RemoveCallbackTarget(object target) => targets.Remove(target);

        internal static void Callbacks<T>(Action<T> call) where T : class
        {
            foreach (var t in targets.ToArray())
                if (t is T x && targets.Contains(t) && !(t is Object o && o == null)) call(x);
        }

        internal static void RPC(PhotonView view, string method, RpcTarget target, Player player, object[] args)
        {
            if (string.IsNullOrEmpty(method)) { Debug.LogError("RPC method name cannot be null or empty."); return; }
            if (!IsConnected) { Debug.LogError("Cannot send messages when not connected. Either connect to Photon OR use offline mode!"); return; }
            if (CurrentRoom == null) { Debug.LogWarning("RPCs can only be sent in rooms. Call of \"" + method + "\" gets executed locally only, if at all."); return; }
            if (view.ViewID < 1) Debug.LogError("Illegal view ID:" + view.ViewID + " method: " + method + " GO:" + view.gameObject.name);
            // The stub stamps each RPC with the local Time.time. In PUN, SentServerTime comes from
            // the server's timestamp of the message.
            var info = new PhotonMessageInfo(LocalPlayer, UnityEngine.Time.time, view);
            // An RPC aimed at a remote player, including one added by HostPlayerEnters, runs
            // nowhere in this stub; PUN sends it to that player.
            if (player != null) { if (player.ActorNumber == LocalPlayer.ActorNumber) view.ExecuteRpc(method, args, info); return; }
            // Others and OthersBuffered have no case here, so those RPCs go nowhere. PUN delivers
            // them to every other player in the room, and the buffered variants also to players
            // who join later.
            switch (target)
            {
                case RpcTarget.All:
                case RpcTarget.AllBuffered:
                    view.ExecuteRpc(method, args, info); break;
                case RpcTarget.MasterClient:
                    if (IsMasterClient) view.ExecuteRpc(method, args, info); break;
                case RpcTarget.AllViaServer:
                case RpcTarget.AllBufferedViaServer:
                    int id = view.ViewID;
                    Answer(() =>
                    {
                        var v = PhotonView.Find(id);
                        if (v == null) Debug.LogWarning("Received RPC \"" + method + "\" for viewID " + id + " but this PhotonView does not exist! Maybe GO was destroyed but RPC not cleaned up.");
                        else v.ExecuteRpc(method, args, info);
                    });
                    break;
            }
        }

        /// <summary>Runs the server's answer now (offline) or at the next dispatch; a guarded answer is dropped
        /// when the client disconnected meanwhile.</summary>
        internal static void Answer(Action a, bool guarded = true)
        {
            if (offline) { a(); return; }
            int s = session;
            incoming.Enqueue(() => { if (!guarded || s == session) a(); });
            if (handler == null)
            {
                var go = new GameObject("PhotonMono");
                handler = go.AddComponent<PhotonHandler>();
                Object.DontDestroyOnLoad(go);
            }
        }

        internal static void Dispatch()
        {
            for (int n = incoming.Count; n > 0 && incoming.Count > 0; n--) incoming.Dequeue()();
        }

        /// <summary>On leaving a room PUN destroys every networked object instantiated in it and restarts the view ids.</summary>
        static void LeftRoomCleanup()
        {
            foreach (var go in instantiated) if (go != null) Object.Destroy(go);
            instantiated.Clear();
            lastViewNr = 0;
        }

        /// <summary>Stand-in only: back to a fresh, disconnected client; runs on Engine.Reset.</summary>
        public static void StandInReset()
        {
            session++; incoming.Clear(); targets.Clear(); instantiated.Clear(); PhotonView.ClearRegistry();
            offline = false; CurrentRoom = null; region = null; nick = ""; lastViewNr = 0;
            LocalPlayer = new Player(-1, true); NetworkClientState = ClientState.PeerCreated;
            PhotonServerSettings = new ServerSettings(); AutomaticallySyncScene = false;
        }
    }
}
