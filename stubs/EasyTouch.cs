// Stand-in for the EasyTouch touch library. The touch screen is a device: the start reports a tap on an object
// seen through a camera (Tap), and EasyTouch picks it only if auto-select is on, the camera is in its list
// (which starts with the main camera) and the object's layer is pickable (all layers at first).
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

namespace HedgehogTeam.EasyTouch
{
    public class Gesture
    {
        public GameObject pickedObject;
    }

    public class EasyTouch
    {
        public delegate void SimpleTapHandler(Gesture gesture);

        class State
        {
            public SimpleTapHandler tap;
            public List<Camera> cameras;
            public bool autoSelect = true, autoUpdate = true;
            public LayerMask pickable = ~0;
        }

        static readonly ConditionalWeakTable<World, State> states = new ConditionalWeakTable<World, State>();
        static State Current => states.GetOrCreateValue(World.Current);
        static List<Camera> Cameras => Current.cameras ??= new List<Camera> { Camera.main };

        public static event SimpleTapHandler On_SimpleTap
        {
            add => Current.tap += value;
            remove => Current.tap -= value;
        }

        public static void AddCamera(Camera cam, bool guiCam)
        {
            if (!Cameras.Contains(cam)) Cameras.Add(cam);
        }

        public static void RemoveCamera(Camera cam) => Cameras.Remove(cam);
        public static void SetEnableAutoSelect(bool enable) => Current.autoSelect = enable;
        public static void SetAutoUpdatePickedObject(bool value) => Current.autoUpdate = value;
        public static bool GetAutoUpdatePickedObject() => Current.autoUpdate;
        public static LayerMask Get3DPickableLayer() => Current.pickable;
        public static void Set3DPickableLayer(LayerMask mask) => Current.pickable = mask;

        /// <summary>Stand-in entry for the device: a finger taps obj (null: empty space) seen through cam.</summary>
        public static void Tap(GameObject obj, Camera cam)
        {
            var s = Current;
            bool picked = obj && s.autoSelect && Cameras.Contains(cam) && (s.pickable.value & (1 << obj.layer)) != 0;
            s.tap?.Invoke(new Gesture { pickedObject = picked ? obj : null });
        }
    }
}
