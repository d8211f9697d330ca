// Stand-in for PUN's PhotonView, [PunRPC], RpcTarget, PhotonMessageInfo, MonoBehaviourPun and MonoBehaviourPunCallbacks.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Photon.Realtime;
using UnityEngine;
using Hashtable = ExitGames.Client.Photon.Hashtable;

namespace Photon.Pun
{
    public enum RpcTarget { All, Others, MasterClient, AllBuffered, OthersBuffered, AllViaServer, AllBufferedViaServer }

    [AttributeUsage(AttributeTargets.Method)]
    public class PunRPC : Attribute { }

    public struct PhotonMessageInfo
    {
        public readonly Player Sender;
        public readonly PhotonView photonView;
        public readonly double SentServerTime;
        public PhotonMessageInfo(Player player, double time, PhotonView view) { Sender = player; SentServerTime = time; photonView = view; }
        public override string ToString() => "[PhotonMessageInfo: Sender='" + Sender + "' Senttime=" + SentServerTime + "]";
    }

    /// <summary>Network identity of a GameObject: id, owner, and the target of RPCs.</summary>
    public class PhotonView : MonoBehaviour
    {
        static readonly Dictionary<int, PhotonView> views = new Dictionary<int, PhotonView>();
        static readonly Dictionary<Type, MethodInfo[]> rpcMethods = new Dictionary<Type, MethodInfo[]>();

        internal int viewIdField, ownerActorNr;
        public object[] InstantiationData;

        /// <summary>Setting a non-zero id registers the view (owner = id / 1000, as in PUN).</summary>
        public int ViewID
        {
            get => viewIdField;
            set
            {
                if (value != 0 && viewIdField != 0 && value != viewIdField)
                {
                    Debug.LogWarning("Changing a ViewID while it's in use is not possible (except setting it to 0 (not being used). Current ViewID: " + viewIdField);
                    return;
                }
                if (viewIdField != 0 && views.TryGetValue(viewIdField, out var old) && ReferenceEquals(old, this)) views.Remove(viewIdField);
                viewIdField = value;
                ownerActorNr = value / PhotonNetwork.MAX_VIEW_IDS;
                if (value != 0) views[value] = this;
            }
        }

        public int OwnerActorNr => ownerActorNr;
        public Player Owner => PhotonNetwork.CurrentRoom?.GetPlayer(ownerActorNr);
        public bool AmOwner => ownerActorNr == PhotonNetwork.LocalPlayer.ActorNumber;
        /// <summary>The owner's, or the master client's when the owner is not in the room (scene objects).</summary>
        public bool IsMine => AmOwner || (PhotonNetwork.IsMasterClient && Owner == null);

        public void TransferOwnership(Player newOwner) => TransferOwnership(newOwner?.ActorNumber ?? 0);
        /// <summary>
        /// This stub sets the owner at once, with no check and no event. PUN sends the transfer to
        /// the room and honours the view's OwnershipTransfer option, so a Fixed view does not
        /// change hands.
        /// </summary>
        public void TransferOwnership(int newOwnerId) => ownerActorNr = newOwnerId;

        public void RPC(string methodName, RpcTarget target, params object[] parameters) => PhotonNetwork.RPC(this, methodName, target, null, parameters);
        public void RPC(string methodName, Player targetPlayer, params object[] parameters) => PhotonNetwork.RPC(this, methodName, RpcTarget.Others, targetPlayer, parameters);

        public static PhotonView Find(int viewID)
        {
            if (views.TryGetValue(viewID, out var v) && v != null && v.viewIdField == viewID) return v;
            foreach (var x in FindObjectsOfType<PhotonView>())
                if (x.viewIdField == viewID) { views[viewID] = x; return x; }
            return null;
        }
        public static PhotonView Get(Component component) => component.GetComponentInParent<PhotonView>();
        internal static void ClearRegistry() => views.Clear();

        /// <summary>Calls the [PunRPC] methods of that name whose parameters fit the arguments (a trailing
        /// PhotonMessageInfo allowed) on every MonoBehaviour of this GameObject, as PUN does on receipt.</summary>
        internal void ExecuteRpc(string name, object[] args, PhotonMessageInfo info)
        {
            args = args ?? new object[0];
            int receivers = 0; bool nameFound = false;
            foreach (var mb in GetComponents<MonoBehaviour>())
            {
                if (mb == null) continue;
                foreach (var m in RpcMethods(mb.GetType()))
                {
                    if (m.Name != name) continue;
                    nameFound = true;
                    var ps = m.GetParameters();
                    object[] call = null;
                    if (ps.Length == args.Length && Fits(ps, args)) call = args;
                    else if (ps.Length == args.Length + 1 && ps[args.Length].ParameterType == typeof(PhotonMessageInfo) && Fits(ps, args))
                        call = args.Append(info).ToArray();
                    if (call == null) continue;
                    receivers++;
                    var result = m.Invoke(mb, BindingFlags.DoNotWrapExceptions, null, call, null);
                    if (result is IEnumerator routine) mb.StartCoroutine(routine);
                }
            }
            if (receivers > 0) return;
            string types = string.Join(", ", args.Select(a => a == null ? "null" : a.GetType().Name));
            if (!nameFound)
                Debug.LogError("PhotonView with ID " + ViewID + " has no (non-static) method \"" + name + "\" marked with the [PunRPC](C#) or @PunRPC(JS) property! Args: " + types);
            else
                Debug.LogError("PhotonView with ID " + ViewID + " has no (non-static) method \"" + name + "\" that takes " + args.Length + " argument(s): " + types);
        }

        static MethodInfo[] RpcMethods(Type t)
        {
            if (!rpcMethods.TryGetValue(t, out var ms))
                rpcMethods[t] = ms = t.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
                    .Where(m => m.IsDefined(typeof(PunRPC), false)).ToArray();
            return ms;
        }

        static bool Fits(ParameterInfo[] ps, object[] args)
        {
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == null) continue;
                Type p = ps[i].ParameterType, a = args[i].GetType();
                if (!p.IsAssignableFrom(a) && !(p.IsEnum && Enum.GetUnderlyingType(p).IsAssignableFrom(a))) return false;
            }
            return true;
        }

        public override string ToString() => "View " + ViewID + (IsMine ? " mine" : "") + " on " + (gameObject != null ? gameObject.name : "GO==null");
    }

    public class MonoBehaviourPun : MonoBehaviour
    {
        PhotonView pvCache;
        public PhotonView photonView { get { if (pvCache == null) pvCache = PhotonView.Get(this); return pvCache; } }
    }

    /// <summary>Registers itself as callback target while enabled; every callback is virtual and empty.</summary>
    public class MonoBehaviourPunCallbacks : MonoBehaviourPun, IConnectionCallbacks, ILobbyCallbacks, IMatchmakingCallbacks, IInRoomCallbacks
    {
        public virtual void OnEnable() => PhotonNetwork.AddCallbackTarget(this);
        public virtual void OnDisable() => PhotonNetwork.RemoveCallbackTarget(this);
        public virtual void OnConnected() { }
        public virtual void OnConnectedToMaster() { }
        public virtual void OnDisconnected(DisconnectCause cause) { }
        public virtual void OnJoinedLobby() { }
        public virtual void OnCreatedRoom() { }
        public virtual void OnJoinedRoom() { }
        public virtual void OnJoinRandomFailed(short returnCode, string message) { }
        public virtual void OnLeftRoom() { }
        public virtual void OnPlayerEnteredRoom(Player newPlayer) { }
        public virtual void OnPlayerLeftRoom(Player otherPlayer) { }
        public virtual void OnRoomPropertiesUpdate(Hashtable propertiesThatChanged) { }
        public virtual void OnPlayerPropertiesUpdate(Player targetPlayer, Hashtable changedProps) { }
    }
}
