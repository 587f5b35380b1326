// Stand-in for the Unity engine's player loop (not the engine itself): a World is one running copy of the
// game, with its live objects, its PlayerPrefs, its loaded scene and whether it has quit.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class World
    {
        [ThreadStatic] static World current;
        public static World Current { get => current; private set => current = value; }
        public readonly int Number;
        public string Scene { get; internal set; }
        public bool HasQuit { get; internal set; }
        internal readonly List<GameObject> objects = new List<GameObject>();
        internal readonly Dictionary<string, string> prefs = new Dictionary<string, string>();
        internal readonly List<(GameObject obj, float due)> delayed = new List<(GameObject, float)>();
        HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();
        internal float deltaTime, time;

        public World(int number) { Number = number; }

        public IReadOnlyList<GameObject> Objects => objects.ToList();

        /// <summary>Starts a copy of the game at the given scene.</summary>
        public static World Start(int number, string scene)
        {
            var world = new World(number);
            world.Run(() => SceneManagement.SceneManager.LoadScene(scene));
            return world;
        }

        /// <summary>Runs code with this world as World.Current.</summary>
        public void Run(Action action)
        {
            var before = Current;
            Current = this;
            try { action(); } finally { Current = before; }
        }

        /// <summary>One frame: Start, Update, 2D physics, due delayed Destroys; then the network sends state.</summary>
        public void Frame(float dt)
        {
            if (HasQuit) return;
            Run(() =>
            {
                deltaTime = dt;
                time += dt;
                foreach (var b in objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList())
                {
                    if (HasQuit) return;
                    if (!b || !b.gameObject.activeInHierarchy) continue;
                    if (!b.started) { b.started = true; Send(b, "Start"); }
                    if (b) Send(b, "Update");
                }
                Physics();
                foreach (var d in delayed.Where(d => d.due <= time).ToList())
                {
                    delayed.Remove(d);
                    Object.DestroyNow(d.obj);
                }
            });
            if (!HasQuit) Photon.Pun.PhotonNetwork.Sync(this);
        }

        void Physics()
        {
            var colliders = Colliders();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    CircleCollider2D a = colliders[i], b = colliders[j];
                    if (!a || !b || Vector2.Distance(a.transform.position, b.transform.position) > a.radius + b.radius) continue;
                    bool was = contacts.Contains((a, b));
                    now.Add((a, b));
                    if (a.isTrigger || b.isTrigger)
                    {
                        string message = was ? "OnTriggerStay2D" : "OnTriggerEnter2D";
                        Deliver(a, message, b);
                        Deliver(b, message, a);
                    }
                    else if (!was)
                    {
                        Deliver(a, "OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
                        Deliver(b, "OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject });
                    }
                }
            foreach (var (a, b) in contacts.Where(p => !now.Contains(p)))
                if (a && b && (a.isTrigger || b.isTrigger))
                {
                    Deliver(a, "OnTriggerExit2D", b);
                    Deliver(b, "OnTriggerExit2D", a);
                }
            contacts = now;
        }

        /// <summary>The circle colliders of the active objects.</summary>
        internal List<CircleCollider2D> Colliders() =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<CircleCollider2D>()).ToList();

        static void Deliver(Collider2D to, string message, object arg)
        {
            if (to) to.gameObject.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
        }

        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        /// <summary>The method of that name and arity, private or public, found once per type.</summary>
        internal static MethodInfo Message(Type type, string name, int arity)
        {
            if (!methods.TryGetValue((type, name, arity), out var method))
            {
                for (var t = type; t != null && method == null; t = t.BaseType)
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == arity);
                methods[(type, name, arity)] = method;
            }
            return method;
        }

        /// <summary>Calls the method of that name, private or public, as the engine calls a message.</summary>
        internal static void Send(Component target, string name, params object[] args)
        {
            var method = Message(target.GetType(), name, args.Length);
            if (method != null) Guard(target.GetType().Name + "." + name, () => method.Invoke(target, args));
        }

        /// <summary>Like the engine, an exception in a script is logged and the game goes on.</summary>
        internal static void Guard(string where, Action action)
        {
            try { action(); }
            catch (Exception e)
            {
                if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
                Console.Error.WriteLine("[客户端 " + Current?.Number + "] " + where + ": " + e);
            }
        }
    }
}
