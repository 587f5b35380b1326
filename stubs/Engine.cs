// Stand-in for the Unity engine's services: Time, Random, Debug, Application, PlayerPrefs, Resources,
// SceneManager, 2D physics queries, cameras and renderers. Resources and SceneManager look names up in
// registries that the start fills from the layout (the engine's asset database and build settings).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime => World.Current.deltaTime;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine("[客户端 " + World.Current?.Number + "] " + message);
    }

    public static class Application
    {
        public static void Quit() => World.Current.HasQuit = true;
    }

    public static class PlayerPrefs
    {
        public static string GetString(string key, string defaultValue = "") =>
            World.Current.prefs.TryGetValue(key, out var v) ? v : defaultValue;
        public static void SetString(string key, string value) => World.Current.prefs[key] = value;
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
        /// <summary>Stand-in entry: the asset database, filled by the start.</summary>
        public static void Register(string path, Object asset) => assets[path] = asset;
        public static T Load<T>(string path) where T : Object => assets.TryGetValue(path, out var a) ? a as T : null;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
    }

    public class Collision2D
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
    }

    public static class Physics2D
    {
        public static Collider2D[] OverlapPointAll(Vector2 point) =>
            World.Current.Colliders().Where(c => Vector2.Distance(point, c.transform.position) <= c.radius).ToArray<Collider2D>();
    }

    public class Camera : Behaviour
    {
        public static Camera main =>
            GameObject.FindGameObjectsWithTag("MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c);
    }

    public class Material
    {
        public Color color = new Color(1, 1, 1);
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class SpriteRenderer : Renderer
    {
        public Color color = new Color(1, 1, 1);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        /// <summary>Stand-in entry: the build settings, filled by the start.</summary>
        public static void Register(string name, Action build) => scenes[name] = build;

        /// <summary>Destroys the current world's scene objects, then builds the scene.</summary>
        public static void LoadScene(string sceneName)
        {
            if (!scenes.TryGetValue(sceneName, out var build)) throw new ArgumentException("场景不在构建设置中: " + sceneName);
            var world = World.Current;
            foreach (var root in world.objects.Where(o => o.transform.parent == null).ToList()) Object.DestroyNow(root);
            world.delayed.Clear();
            world.Scene = sceneName;
            build();
        }
    }
}
