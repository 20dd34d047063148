// Stand-in for Unity's engine (not Unity): the life cycle that Unity runs for a scene.
// Awake/OnEnable on activation, Start before the first Update, triggers between overlapping
// BoxColliders (OnTriggerStay, and OnTriggerExit when two enabled ones part), deferred Destroy,
// and Instantiate's copy of a hierarchy. Frame and Reset are the HOST calls of
// shared/unity-stand-in.md: Unity has no such class.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        static readonly List<Component> pendingStart = new List<Component>();
        static List<(BoxCollider, BoxCollider)> touching = new List<(BoxCollider, BoxCollider)>();
        const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>HOST: the Android calls the game made, as "Method(args)".</summary>
        public static readonly List<string> AndroidCalls = new List<string>();

        /// <summary>HOST: one frame: pending Starts, triggers, Update, then deferred destroys.</summary>
        public static void Frame()
        {
            for (bool again = true; again;)
            {
                again = false;
                foreach (var c in pendingStart.ToArray())
                {
                    if (c.destroyed || !c.gameObject.activeInHierarchy || (c is Behaviour b && !b.enabled)) continue;
                    pendingStart.Remove(c);
                    c.started = true;
                    Call(c, "Start");
                    again = true;
                }
            }
            // Triggers are checked once per Frame for every pair of enabled BoxColliders; Unity
            // runs them on its fixed physics step, which can run zero or several times in one
            // frame, and needs a Rigidbody on one of the pair, which this stub does not.
            var colliders = Live<BoxCollider>().Where(c => c.enabled).ToArray();
            var overlapping = new List<(BoxCollider, BoxCollider)>();
            for (int i = 0; i < colliders.Length; i++)
                for (int j = i + 1; j < colliders.Length; j++)
                    if (Overlap(colliders[i], colliders[j]))
                    {
                        overlapping.Add((colliders[i], colliders[j]));
                        // Only OnTriggerStay and OnTriggerExit are sent; unlike Unity, no
                        // OnTriggerEnter is sent when a pair first overlaps.
                        colliders[i].gameObject.SendMessage("OnTriggerStay", colliders[j]);
                        colliders[j].gameObject.SendMessage("OnTriggerStay", colliders[i]);
                    }
            // a pair that has parted, both still enabled, gets OnTriggerExit (a disabled or destroyed one does not)
            foreach (var (a, b) in touching.Except(overlapping).Where(p => colliders.Contains(p.Item1) && colliders.Contains(p.Item2)))
            {
                a.gameObject.SendMessage("OnTriggerExit", b);
                b.gameObject.SendMessage("OnTriggerExit", a);
            }
            touching = overlapping;
            foreach (var c in Live<MonoBehaviour>().Where(c => c.started && c.enabled))
                Call(c, "Update");
            // Destroyed objects and components get no OnDisable or OnDestroy call here, unlike in
            // Unity.
            foreach (var obj in destroyQueue.ToArray())
            {
                if (obj is GameObject go) Remove(go);
                else if (obj is Component c) { c.destroyed = true; c.gameObject.components.Remove(c); }
            }
            destroyQueue.Clear();
            pendingStart.RemoveAll(c => c.destroyed);
        }

        /// <summary>HOST: forgets every object and all engine state, so that each test starts clean.</summary>
        public static void Reset()
        {
            objects.Clear();
            destroyQueue.Clear();
            pendingStart.Clear();
            touching.Clear();
            AndroidCalls.Clear();
            PlayerPrefs.DeleteAll();
            Time.timeScale = 1;
            Input.mousePosition = new Vector3(0, 0, 0);
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            EventSystem.current = null;
        }

        static IEnumerable<T> Live<T>() =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToArray();

        /// <summary>
        /// Compares only world positions and sizes; Unity also applies the collider's center, scale
        /// and rotation.
        /// </summary>
        static bool Overlap(BoxCollider a, BoxCollider b)
        {
            Vector3 p = a.transform.position, q = b.transform.position;
            return Math.Abs(p.x - q.x) * 2 < a.size.x + b.size.x && Math.Abs(p.y - q.y) * 2 < a.size.y + b.size.y
                && Math.Abs(p.z - q.z) * 2 < a.size.z + b.size.z;
        }

        internal static void Call(Component c, string method, params object[] args)
        {
            var m = c.GetType().GetMethods(Members)
                .FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
            m?.Invoke(c, args);
        }

        internal static Component Attach(GameObject go, Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.owner = go;
            go.components.Add(component);
            return component;
        }

        // Awake once, OnEnable each time, Start queued
        internal static void Wake(Component c)
        {
            if (!(c is MonoBehaviour)) return;
            if (!c.awoken) { c.awoken = true; Call(c, "Awake"); }
            if (c.destroyed || (c is Behaviour b && !b.enabled)) return;
            Call(c, "OnEnable");
            if (!c.started && !pendingStart.Contains(c)) pendingStart.Add(c);
        }

        internal static void Activate(GameObject go)
        {
            foreach (var c in go.components.ToArray()) Wake(c);
            foreach (var child in go.transform.children.ToArray())
                if (child.gameObject.activeSelf) Activate(child.gameObject);
        }

        internal static void Reparent(Transform t, Transform parent)
        {
            t.parentTransform?.children.Remove(t);
            t.parentTransform = parent;
            parent?.children.Add(t);
        }

        static void Remove(GameObject go)
        {
            foreach (var child in go.transform.children.ToArray()) Remove(child.gameObject);
            Reparent(go.transform, null);
            go.destroyed = true;
            foreach (var c in go.components) c.destroyed = true;
            objects.Remove(go);
        }

        // Instantiate: the whole hierarchy, serialized fields copied, references into it pointed at the clone
        internal static GameObject Clone(GameObject original, Transform parent)
        {
            var map = new Dictionary<Object, Object>();
            var pairs = new List<(Component from, Component to)>();
            GameObject Copy(GameObject from, Transform into)
            {
                var to = new GameObject(from.name, from.transform.GetType()) { tag = from.tag, active = from.activeSelf };
                Reparent(to.transform, into);
                // Only the local position is copied; Unity's Instantiate also copies rotation and
                // scale.
                to.transform.localPosition = from.transform.localPosition;
                map[from] = to;
                map[from.transform] = to.transform;
                pairs.Add((from.transform, to.transform));
                foreach (var c in from.components.Skip(1))
                {
                    var copy = Attach(to, c.GetType());
                    map[c] = copy;
                    pairs.Add((c, copy));
                }
                foreach (var child in from.transform.children) Copy(child.gameObject, to.transform);
                return to;
            }
            var root = Copy(original, null);
            root.name = original.name + "(Clone)";
            foreach (var (from, to) in pairs)
                for (var type = from.GetType(); type != typeof(Component) && type != typeof(Transform); type = type.BaseType)
                    foreach (var f in type.GetFields(Members | BindingFlags.DeclaredOnly))
                        if (type.Assembly == typeof(Engine).Assembly || f.IsPublic
                            || f.IsDefined(typeof(SerializeField)))
                            f.SetValue(to, Map(f.GetValue(from), map));
            Reparent(root.transform, parent);
            if (root.activeInHierarchy) Activate(root);
            return root;
        }

        static object Map(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case Object o when map.TryGetValue(o, out var mapped):
                    return mapped;
                case UnityEvent e:
                    var copy = new UnityEvent();
                    foreach (var call in e.calls)
                        copy.calls.Add(call.Target is Object t && map.TryGetValue(t, out var target)
                            ? (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), target, call.Method)
                            : call);
                    return copy;
                // Only generic lists get a new copy, so arrays stay shared with the original,
                // while Unity's Instantiate gives the clone its own serialized arrays.
                case IList list when value.GetType().IsGenericType:
                    var newList = (IList)Activator.CreateInstance(value.GetType());
                    foreach (var item in list) newList.Add(Map(item, map));
                    return newList;
                default:
                    return value;
            }
        }
    }
}
