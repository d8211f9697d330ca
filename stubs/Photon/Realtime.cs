// Stand-in for Photon Realtime (players, rooms, options, callback interfaces) and ExitGames' Hashtable.
using System.Collections.Generic;
using Photon.Pun;
using Hashtable = ExitGames.Client.Photon.Hashtable;

namespace ExitGames.Client.Photon
{
    /// <summary>Photon's Hashtable: a dictionary whose indexer answers null for a missing key.</summary>
    public class Hashtable : Dictionary<object, object>
    {
        public Hashtable() { }
        public Hashtable(int x) : base(x) { }
        public new object this[object key]
        {
            get { TryGetValue(key, out var v); return v; }
            set { base[key] = value; }
        }
    }
}

namespace Photon.Realtime
{
    public enum ClientState { PeerCreated, ConnectingToMasterServer, ConnectedToMasterServer, JoiningLobby, JoinedLobby, Joining, Joined, Leaving, Disconnecting, Disconnected }
    public enum DisconnectCause { None, ExceptionOnConnect, Exception, ServerTimeout, ClientTimeout, DisconnectByServerLogic, InvalidRegion, DisconnectByClientLogic }

    public class AppSettings { public string FixedRegion; }

    public class TypedLobby
    {
        public string Name;
        public static readonly TypedLobby Default = new TypedLobby();
    }

    public class RoomOptions
    {
        public int MaxPlayers;
        public bool IsVisible = true, IsOpen = true;
        public Hashtable CustomRoomProperties;
    }

    /// <summary>One client in a room: the local one, or a remote one the host lets in (PhotonNetwork.HostPlayerEnters).</summary>
    public class Player
    {
        public int ActorNumber { get; internal set; }
        public string UserId { get; internal set; }
        public bool IsLocal { get; }
        public Hashtable CustomProperties { get; } = new Hashtable();
        string nick = "";
        public string NickName
        {
            get => nick;
            set { nick = value ?? ""; if (IsLocal && PhotonNetwork.NickName != nick) PhotonNetwork.NickName = nick; }
        }
        public bool IsMasterClient => PhotonNetwork.CurrentRoom != null && PhotonNetwork.CurrentRoom.MasterClientId == ActorNumber;
        internal Player(int actor, bool isLocal) { ActorNumber = actor; IsLocal = isLocal; }

        /// <summary>Merges the properties (null removes a key) and reports the change to the callback targets.</summary>
        public bool SetCustomProperties(Hashtable propertiesToSet, Hashtable expectedValues = null)
        {
            if (propertiesToSet == null) return false;
            Merge(CustomProperties, propertiesToSet);
            if (PhotonNetwork.CurrentRoom != null)
                PhotonNetwork.Answer(() => PhotonNetwork.Callbacks<IInRoomCallbacks>(c => c.OnPlayerPropertiesUpdate(this, propertiesToSet)));
            return true;
        }
        internal static void Merge(Hashtable into, Hashtable from)
        {
            foreach (var kv in from) { if (kv.Value == null) into.Remove(kv.Key); else into[kv.Key] = kv.Value; }
        }
        public override string ToString() => "#" + ActorNumber.ToString("00") + " '" + NickName + "'";
    }

    public class RoomInfo
    {
        public string Name { get; internal set; }
        public int MaxPlayers { get; set; }
        public bool IsOpen { get; set; } = true;
        public bool IsVisible { get; set; } = true;
        public Hashtable CustomProperties { get; } = new Hashtable();
        public virtual int PlayerCount { get; internal set; }
    }

    /// <summary>The room the local player is in; it is the room's master client. Actor numbers count up and are not reused.</summary>
    public class Room : RoomInfo
    {
        public Dictionary<int, Player> Players { get; } = new Dictionary<int, Player>();
        public int MasterClientId { get; internal set; }
        public override int PlayerCount => Players.Count;
        internal int LastActorNr = 1;

        internal Room(string name, RoomOptions o)
        {
            Name = name;
            o = o ?? new RoomOptions();
            MaxPlayers = o.MaxPlayers; IsOpen = o.IsOpen; IsVisible = o.IsVisible;
            if (o.CustomRoomProperties != null) Player.Merge(CustomProperties, o.CustomRoomProperties);
        }

        public Player GetPlayer(int id) { Players.TryGetValue(id, out var p); return p; }

        public bool SetCustomProperties(Hashtable propertiesToSet, Hashtable expectedProperties = null)
        {
            // As with Player, expectedProperties is ignored here, whereas Photon Realtime applies
            // the change only when those values match.
            if (propertiesToSet == null) return false;
            Player.Merge(CustomProperties, propertiesToSet);
            PhotonNetwork.Answer(() => PhotonNetwork.Callbacks<IInRoomCallbacks>(c => c.OnRoomPropertiesUpdate(propertiesToSet)));
            return true;
        }
        public override string ToString() => "Room: '" + Name + "' visible: " + IsVisible + " open: " + IsOpen + " max: " + MaxPlayers + " count: " + PlayerCount;
    }

    /// <summary>
    /// Photon Realtime's interface also declares OnRegionListReceived and the custom authentication
    /// callbacks, which this one lacks.
    /// </summary>
    public interface IConnectionCallbacks
    {
        void OnConnected();
        void OnConnectedToMaster();
        void OnDisconnected(DisconnectCause cause);
    }

    /// <summary>
    /// Photon Realtime's version also has OnLeftLobby, OnRoomListUpdate and
    /// OnLobbyStatisticsUpdate.
    /// </summary>
    public interface ILobbyCallbacks
    {
        void OnJoinedLobby();
    }

    /// <summary>
    /// Photon Realtime's version also has OnCreateRoomFailed, OnJoinRoomFailed and
    /// OnFriendListUpdate.
    /// </summary>
    public interface IMatchmakingCallbacks
    {
        void OnCreatedRoom();
        void OnJoinedRoom();
        void OnJoinRandomFailed(short returnCode, string message);
        void OnLeftRoom();
    }

    /// <summary>
    /// Photon Realtime's version also has OnMasterClientSwitched.
    /// </summary>
    public interface IInRoomCallbacks
    {
        void OnPlayerEnteredRoom(Player newPlayer);
        void OnPlayerLeftRoom(Player otherPlayer);
        void OnRoomPropertiesUpdate(Hashtable propertiesThatChanged);
        void OnPlayerPropertiesUpdate(Player targetPlayer, Hashtable changedProps);
    }
}
