// Stand-in for the Unity engine's object model: Object, GameObject, Component, Transform (2D), Instantiate and
// Destroy, tags, layers and SendMessage.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum SendMessageOptions { DontRequireReceiver }
    public enum Space { World, Self }

    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }

        public static implicit operator bool(Object o) => !IsNull(o);
        static bool IsNull(Object o) => o is null || o.Dead;
        internal virtual bool Dead => destroyed;
        public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || (IsNull(a) && IsNull(b));
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o ? this == o : other == null && IsNull(this);
        public override int GetHashCode() => base.GetHashCode();

        public static void Destroy(Object obj, float t = 0f)
        {
            var go = obj as GameObject;
            // Only GameObjects are destroyed here; a component passed in is left in place, whereas
            // Unity removes that component.
            if (!go) return;
            // With no delay, the object goes at once here, while Unity destroys it at the end of
            // the current frame.
            if (t > 0 && go.world != null) go.world.delayed.Add((go, go.world.time + t));
            else DestroyNow(go);
        }

        internal static void DestroyNow(GameObject go)
        {
            if (!go) return;
            foreach (var child in go.transform.children.ToList()) DestroyNow(child.gameObject);
            if (go.world != null)
                foreach (var b in go.components.OfType<MonoBehaviour>().ToList()) World.Send(b, "OnDestroy");
            go.destroyed = true;
            go.transform.parentT?.children.Remove(go.transform);
            go.world?.objects.Remove(go);
        }

        /// <summary>Copies the whole hierarchy into the current world; fields that point into it point at the copies.</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            var copy = Copy(original, null, map);
            foreach (var c in map.Values.OfType<Component>())
                for (var t = c.GetType(); t != typeof(Object); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.GetValue(c) is Object o && map.TryGetValue(o, out var mapped)) f.SetValue(c, mapped);
            copy.transform.position = position;
            // The rotation argument is ignored and the copy's angle is reset to 0; Unity applies
            // the given rotation.
            copy.transform.angle = 0;
            foreach (var b in map.Values.OfType<MonoBehaviour>().ToList())
                if (b && b.gameObject.activeInHierarchy) World.Send(b, "OnEnable");
            return copy;
        }

        static GameObject Copy(GameObject from, Transform parent, Dictionary<Object, Object> map)
        {
            // Every copy keeps its original's name here; Unity appends "(Clone)" to the root
            // copy's name.
            var to = new GameObject(from.name) { tag = from.tag, layer = from.layer };
            to.SetActive(from.activeSelf);
            map[from] = to;
            map[from.transform] = to.transform;
            to.transform.localPosition = from.transform.localPosition;
            to.transform.angle = from.transform.angle;
            to.transform.localScale = from.transform.localScale;
            to.transform.parentT = parent;
            parent?.children.Add(to.transform);
            foreach (var c in from.components.Where(c => !(c is Transform)))
            {
                // The copy is shallow: lists and arrays are shared with the original, and private
                // fields keep their values. Unity copies only serialized fields, and copies them
                // by value.
                var clone = c.Clone();
                if (clone is MonoBehaviour b) b.started = false;
                to.components.Add(clone);
                map[c] = clone;
            }
            foreach (var child in from.transform.children) Copy(child.gameObject, to.transform, map);
            return to;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal readonly World world;
        bool active = true;
        public string tag = "Untagged";
        public int layer;
        public Transform transform { get; }

        /// <summary>Made while a world runs, it lives there; made while none runs, it is an asset (a prefab).</summary>
        public GameObject(string name = "GameObject")
        {
            this.name = name;
            world = World.Current;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            world?.objects.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        /// <summary>
        /// Only the flag changes here; Unity also sends OnEnable or OnDisable.
        /// </summary>
        public void SetActive(bool value) => active = value;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            if (world != null && c is MonoBehaviour b && activeInHierarchy) World.Send(b, "OnEnable");
            return c;
        }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            foreach (var b in components.OfType<MonoBehaviour>().ToList())
                if (b) World.Send(b, methodName, value);
        }

        /// <summary>
        /// An undefined tag gives an empty array here, whereas Unity throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            World.Current.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();

        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => Live.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        internal override bool Dead => gameObject is null || gameObject.destroyed;
        public T GetComponent<T>() => Live.GetComponent<T>();
        /// <summary>Like the engine, a destroyed component's transform and components can't be reached.</summary>
        GameObject Live => Dead ? throw new InvalidOperationException(GetType().Name + " 已被销毁") : gameObject;
        internal Component Clone() => (Component)MemberwiseClone();
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
    }

    /// <summary>A transform in 2D: a rotation about z, carried from parents to children.</summary>
    public class Transform : Component
    {
        internal float angle;
        internal Transform parentT;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent => parentT;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        float WorldAngle => angle + (parentT?.WorldAngle ?? 0);

        public Vector3 localPosition { get; set; }

        public Vector3 position
        {
            get => parentT == null ? localPosition : parentT.position + Rotate(localPosition, parentT.WorldAngle);
            set => localPosition = parentT == null ? value : Rotate(value - parentT.position, -parentT.WorldAngle);
        }

        public Vector3 up
        {
            get => Rotate(new Vector3(0, 1, 0), WorldAngle);
            set => angle = (float)(Math.Atan2(-value.x, value.y) * 180 / Math.PI) - (parentT?.WorldAngle ?? 0);
        }

        public void Translate(Vector3 translation, Space relativeTo = Space.Self) =>
            position += relativeTo == Space.World ? translation : Rotate(translation, WorldAngle);

        public void SetParent(Transform p)
        {
            Vector3 at = position;
            float turned = WorldAngle;
            parentT?.children.Remove(this);
            parentT = p;
            p?.children.Add(this);
            position = at;
            angle = turned - (p?.WorldAngle ?? 0);
        }

        static Vector3 Rotate(Vector3 v, float degrees)
        {
            double r = degrees * Math.PI / 180, c = Math.Cos(r), s = Math.Sin(r);
            return new Vector3((float)(v.x * c - v.y * s), (float)(v.x * s + v.y * c), v.z);
        }
    }
}
