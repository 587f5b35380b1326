// Stand-in for the Photon networking library: an in-process room server. Every client of a room is a World in
// the same process; the server (rooms by name) is shared. RPCs and state are delivered at once, in-process.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Photon.Realtime;
using UnityEngine;

namespace Photon.Realtime
{
    public class Player
    {
        public string NickName = "";
        public string UserId;
        public int ActorNumber;
        internal World world;
    }

    public class RoomOptions
    {
        public int MaxPlayers;
    }

    public class TypedLobby { }

    public enum DisconnectCause { DisconnectByClientLogic }
}

namespace Photon.Pun
{
    public enum RpcTarget { All }

    [AttributeUsage(AttributeTargets.Method)]
    public class PunRPC : Attribute { }

    public struct PhotonMessageInfo { }

    public interface IPunObservable
    {
        void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info);
    }

    public class PhotonStream
    {
        readonly Queue<object> values;
        public bool IsWriting { get; }
        internal PhotonStream(bool writing, Queue<object> values) { IsWriting = writing; this.values = values; }
        public void SendNext(object value) => values.Enqueue(value);
        public object ReceiveNext() => values.Dequeue();
    }

    public class PhotonView : MonoBehaviour
    {
        public int ViewID;
        public Player Owner;
        /// <summary>
        /// A view with no owner, such as a scene view, is never IsMine here. In PUN, a room's scene
        /// view counts as the master client's.
        /// </summary>
        public bool IsMine => Owner != null && Owner == PhotonNetwork.LocalPlayer;

        public void RPC(string methodName, RpcTarget target, params object[] parameters) =>
            PhotonNetwork.Rpc(ViewID, methodName, PhotonNetwork.Members(), parameters);

        public void RPC(string methodName, Player targetPlayer, params object[] parameters) =>
            PhotonNetwork.Rpc(ViewID, methodName, new[] { targetPlayer }, parameters);
    }

    public class MonoBehaviourPun : MonoBehaviour
    {
        public PhotonView photonView => GetComponent<PhotonView>();
    }

    public class MonoBehaviourPunCallbacks : MonoBehaviourPun
    {
        public virtual void OnConnectedToMaster() { }
        public virtual void OnJoinedRoom() { }
        public virtual void OnLeftRoom() { }
        public virtual void OnDisconnected(DisconnectCause cause) { }
        public virtual void OnPlayerEnteredRoom(Player newPlayer) { }
    }

    public static class PhotonExtensions
    {
        public static PhotonView GetPhotonView(this GameObject go) => go.GetComponent<PhotonView>();
    }

    public static class PhotonNetwork
    {
        class Client { public Player player; public bool connected; public Room room; }
        class Room { public int maxPlayers; public readonly List<Player> players = new List<Player>(); public readonly List<NetObject> objects = new List<NetObject>(); }
        class NetObject { public int viewId; public Player owner; public GameObject prefab; }

        static readonly Dictionary<World, Client> clients = new Dictionary<World, Client>();
        static readonly Dictionary<string, Room> rooms = new Dictionary<string, Room>();
        static int lastActor, lastViewId = 1000, lastUser;

        /// <summary>Stand-in entry: a fresh server with no rooms and no clients.</summary>
        public static void ResetServer()
        {
            clients.Clear();
            rooms.Clear();
        }

        static Client Me
        {
            get
            {
                var w = World.Current;
                if (!clients.TryGetValue(w, out var c))
                    clients[w] = c = new Client { player = new Player { UserId = "用户" + ++lastUser, world = w } };
                return c;
            }
        }

        public static Player LocalPlayer => Me.player;
        public static string NickName { get => Me.player.NickName; set => Me.player.NickName = value; }
        public static bool IsMasterClient => Me.room != null && Me.room.players[0] == Me.player;
        internal static Player[] Members() => Me.room == null ? new[] { Me.player } : Me.room.players.ToArray();

        /// <summary>The measured round trip of a request to the in-process server, in ms.</summary>
        public static int GetPing()
        {
            var watch = Stopwatch.StartNew();
            lock (rooms) { _ = rooms.Count; }
            return (int)watch.ElapsedMilliseconds;
        }

        public static bool ConnectUsingSettings()
        {
            var me = Me;
            if (me.connected) return false;
            me.connected = true;
            Callbacks(me.player, c => c.OnConnectedToMaster());
            return true;
        }

        public static bool JoinOrCreateRoom(string roomName, RoomOptions roomOptions, TypedLobby typedLobby)
        {
            var me = Me;
            if (!me.connected || me.room != null) return false;
            if (!rooms.TryGetValue(roomName, out var room)) rooms[roomName] = room = new Room { maxPlayers = roomOptions.MaxPlayers };
            if (room.maxPlayers > 0 && room.players.Count >= room.maxPlayers) return false;
            var others = room.players.ToList();
            room.players.Add(me.player);
            me.player.ActorNumber = ++lastActor;
            me.room = room;
            Callbacks(me.player, c => c.OnJoinedRoom());
            foreach (var o in room.objects.ToList())
            {
                var source = FindView(o.owner.world, o.viewId);
                // A late joiner's copy appears where the owner's copy is now. PUN replays the
                // cached instantiation at its original position.
                me.player.world.Run(() => Spawn(o, source ? source.transform.position : new Vector3(0, 0)));
            }
            foreach (var p in others) Callbacks(p, c => c.OnPlayerEnteredRoom(me.player));
            return true;
        }

        public static void LoadLevel(string levelName) => UnityEngine.SceneManagement.SceneManager.LoadScene(levelName);

        /// <summary>Copies the Resources prefab into every member's world under one ViewID, owned by the caller.</summary>
        public static GameObject Instantiate(string prefabName, Vector3 position, Quaternion rotation)
        {
            var me = Me;
            if (me.room == null) return null;
            var o = new NetObject { viewId = ++lastViewId, owner = me.player, prefab = Resources.Load<GameObject>(prefabName) };
            me.room.objects.Add(o);
            GameObject mine = null;
            foreach (var p in me.room.players.ToList())
                p.world.Run(() => { var copy = Spawn(o, position); if (p == me.player) mine = copy; });
            return mine;
        }

        static GameObject Spawn(NetObject o, Vector3 position)
        {
            var copy = UnityEngine.Object.Instantiate(o.prefab, position, Quaternion.identity);
            var view = copy.GetComponent<PhotonView>();
            view.ViewID = o.viewId;
            view.Owner = o.owner;
            return copy;
        }

        /// <summary>Removes every copy of a networked object.</summary>
        public static void Destroy(GameObject targetGo)
        {
            // Any room member can remove any networked object here; PUN lets only the owner or the
            // master client do so.
            var room = Me.room;
            var view = targetGo ? targetGo.GetComponent<PhotonView>() : null;
            if (room == null || !view) return;
            room.objects.RemoveAll(o => o.viewId == view.ViewID);
            DestroyCopies(room.players, new[] { view.ViewID });
        }

        static void DestroyCopies(IEnumerable<Player> members, IEnumerable<int> viewIds)
        {
            foreach (var p in members.ToList())
                p.world.Run(() =>
                {
                    foreach (int id in viewIds)
                    {
                        var copy = FindView(p.world, id);
                        if (copy) UnityEngine.Object.Destroy(copy.gameObject);
                    }
                });
        }

        public static bool LeaveRoom(bool becomeInactive = true)
        {
            var me = Me;
            if (me.room == null) return false;
            Leave(me);
            Callbacks(me.player, c => c.OnLeftRoom());
            Callbacks(me.player, c => c.OnConnectedToMaster());
            return true;
        }

        public static void Disconnect()
        {
            var me = Me;
            if (!me.connected) return;
            if (me.room != null) Leave(me);
            me.connected = false;
            Callbacks(me.player, c => c.OnDisconnected(DisconnectCause.DisconnectByClientLogic));
        }

        /// <summary>The others drop the leaver's networked objects.</summary>
        static void Leave(Client me)
        {
            var room = me.room;
            room.players.Remove(me.player);
            me.room = null;
            var dropped = room.objects.Where(o => o.owner == me.player).ToList();
            room.objects.RemoveAll(dropped.Contains);
            DestroyCopies(room.players, dropped.Select(o => o.viewId).ToList());
            if (room.players.Count == 0) rooms.Remove(rooms.First(r => r.Value == room).Key);
        }

        static void Callbacks(Player p, Action<MonoBehaviourPunCallbacks> call) =>
            p.world.Run(() =>
            {
                foreach (var c in p.world.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviourPunCallbacks>()).ToList())
                    if (c) World.Guard(c.GetType().Name, () => call(c));
            });

        static PhotonView FindView(World w, int viewId) =>
            w.objects.Select(o => o.GetComponent<PhotonView>()).FirstOrDefault(v => v && v.ViewID == viewId);

        /// <summary>Runs the [PunRPC] method on the view with that ViewID in each target's world.</summary>
        internal static void Rpc(int viewId, string method, IEnumerable<Player> targets, object[] args)
        {
            foreach (var p in targets.ToList())
                p.world.Run(() =>
                {
                    var view = FindView(p.world, viewId);
                    if (!view) return;
                    foreach (var b in view.gameObject.GetComponents<MonoBehaviour>().ToList())
                        if (World.Message(b.GetType(), method, args.Length)?.IsDefined(typeof(PunRPC), true) == true)
                            World.Send(b, method, args);
                });
        }

        /// <summary>After a frame of w, its own networked objects send position and observed state to the other copies.</summary>
        internal static void Sync(World w)
        {
            // This runs after every frame, whereas PUN serializes at its own rate, 10 times a
            // second by default.
            if (!clients.TryGetValue(w, out var me) || me.room == null) return;
            foreach (var o in me.room.objects.Where(o => o.owner == me.player).ToList())
            {
                var source = FindView(w, o.viewId);
                if (!source) continue;
                var values = new Queue<object>();
                w.Run(() =>
                {
                    foreach (var obs in source.gameObject.GetComponents<IPunObservable>())
                        obs.OnPhotonSerializeView(new PhotonStream(true, values), new PhotonMessageInfo());
                });
                foreach (var p in me.room.players.Where(p => p != me.player).ToList())
                    p.world.Run(() =>
                    {
                        var copy = FindView(p.world, o.viewId);
                        if (!copy) return;
                        // Position is copied for every networked object here. PUN sends only what
                        // the observed components write, so a transform moves only if a transform
                        // view observes it.
                        copy.transform.position = source.transform.position;
                        var read = new Queue<object>(values);
                        foreach (var obs in copy.gameObject.GetComponents<IPunObservable>())
                            obs.OnPhotonSerializeView(new PhotonStream(false, read), new PhotonMessageInfo());
                    });
            }
        }
    }
}
