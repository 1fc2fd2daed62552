// Not Unity's own: the host's side of this engine stand-in. The frame loop that the example calls,
// the keys the host holds down, and prefabs kept out of the scene. Input answers from those keys.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// Runs frames over the objects of the scene, as the engine's player loop would.
    /// </summary>
    public static class Engine
    {
        /// <summary>
        /// The keys held down, read by Input.GetKey.
        /// </summary>
        public static readonly HashSet<KeyCode> Keys = new HashSet<KeyCode>();

        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly HashSet<GameObject> kept = new HashSet<GameObject>();
        static readonly List<(Object obj, float time)> doomed = new List<(Object obj, float time)>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static float now;

        /// <summary>
        /// Takes an object out of the scene, so it does not run and serves only to be instantiated.
        /// </summary>
        public static void Prefab(GameObject obj)
        {
            roots.Remove(obj);
        }

        /// <summary>
        /// One frame: Start on new scripts, one physics step, Update on every script, then what was
        /// destroyed or loaded goes.
        /// </summary>
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            List<MonoBehaviour> behaviours = Components<MonoBehaviour>();
            foreach (MonoBehaviour behaviour in behaviours.FindAll(b => !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            foreach (Rigidbody body in Components<Rigidbody>())
                body.transform.position += body.velocity * deltaTime;
            Triggers();
            foreach (MonoBehaviour behaviour in behaviours)
                Call(behaviour, "Update");

            now += deltaTime;
            List<(Object obj, float time)> due = doomed.FindAll(d => d.time <= now);
            doomed.RemoveAll(d => d.time <= now);
            due.ForEach(d => Remove(d.obj));
            SceneManager.Apply();
        }

        internal static void Destroy(Object obj, float t)
        {
            if (obj != null)
                doomed.Add((obj, now + t));
        }

        static void Remove(Object obj)
        {
            if (obj is GameObject gameObject)
            {
                gameObject.transform.parent?.children.Remove(gameObject.transform);
                roots.Remove(gameObject);
                kept.Remove(gameObject);
            }
            else if (obj is Component component && !(obj is Transform))
                component.gameObject.components.Remove(component);
        }

        /// <summary>
        /// Leaves only the objects that DontDestroyOnLoad keeps.
        /// </summary>
        internal static void ClearScene()
        {
            roots.RemoveAll(o => !kept.Contains(o));
        }

        internal static List<GameObject> Objects()
        {
            List<GameObject> all = new List<GameObject>();
            foreach (GameObject root in roots.ToList())
                Gather(root.transform, all);
            return all;
        }

        static void Gather(Transform transform, List<GameObject> all)
        {
            all.Add(transform.gameObject);
            foreach (Transform child in transform.children)
                Gather(child, all);
        }

        internal static List<T> Components<T>() => Objects().SelectMany(o => o.components.OfType<T>()).ToList();

        internal static bool InScene(GameObject obj)
        {
            Transform top = obj.transform;
            while (top.parent != null)
                top = top.parent;
            return roots.Contains(top.gameObject);
        }

        internal static void Call(object target, string method, params object[] args)
        {
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        /// <summary>
        /// Copies an object with its children into the scene; fields that point into the original
        /// point into the copy.
        /// </summary>
        internal static GameObject Clone(GameObject original)
        {
            Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
            GameObject clone = Copy(original, null, copies);
            clone.name = original.name + "(Clone)";
            foreach (Component component in copies.Values.OfType<Component>())
            {
                for (Type type = component.GetType(); type != typeof(Component); type = type.BaseType)
                {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (field.GetValue(component) is Object value && copies.TryGetValue(value, out Object copy))
                            field.SetValue(component, copy);
                    }
                }
            }
            foreach (MonoBehaviour behaviour in copies.Values.OfType<MonoBehaviour>())
                Call(behaviour, "Awake");
            return clone;
        }

        static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> copies)
        {
            GameObject copy = new GameObject(source.name) { primitive = source.primitive };
            if (parent != null)
                copy.transform.Attach(parent);
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localScale = source.transform.localScale;
            copy.transform.localRotation = source.transform.localRotation;
            copies[source] = copy;
            copies[source.transform] = copy.transform;
            foreach (Component component in source.components.Where(c => !(c is Transform)))
            {
                Component part = component.Copy();
                part.gameObject = copy;
                if (part is MonoBehaviour behaviour)
                    behaviour.started = false;
                copy.components.Add(part);
                copies[component] = part;
            }
            foreach (Transform child in source.transform.children)
                Copy(child.gameObject, copy.transform, copies);
            return copy;
        }

        /// <summary>
        /// Calls OnTriggerEnter and OnTriggerExit on both objects when two colliders, one of them a
        /// trigger, start or stop overlapping.
        /// </summary>
        static void Triggers()
        {
            List<Collider> colliders = Components<Collider>().OrderBy(c => c.id).ToList();
            HashSet<(Collider, Collider)> overlapping = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if ((a.isTrigger || b.isTrigger) && a.gameObject != b.gameObject && Overlap(a, b))
                        overlapping.Add((a, b));
                }
            }
            foreach ((Collider a, Collider b) in overlapping.Except(touching))
                Tell(a, b, "OnTriggerEnter");
            foreach ((Collider a, Collider b) in touching.Except(overlapping))
            {
                if (colliders.Contains(a) && colliders.Contains(b))
                    Tell(a, b, "OnTriggerExit");
            }
            touching = overlapping;
        }

        static void Tell(Collider a, Collider b, string message)
        {
            foreach (MonoBehaviour behaviour in a.gameObject.components.OfType<MonoBehaviour>().ToList())
                Call(behaviour, message, b);
            foreach (MonoBehaviour behaviour in b.gameObject.components.OfType<MonoBehaviour>().ToList())
                Call(behaviour, message, a);
        }

        /// <summary>
        /// Colliders are boxes from their object's world position and scale; a plane is 10 units
        /// across and flat.
        /// </summary>
        static bool Overlap(Collider a, Collider b)
        {
            Vector3 gap = a.transform.position - b.transform.position;
            Vector3 reach = HalfSize(a) + HalfSize(b);
            return Math.Abs(gap.x) <= reach.x && Math.Abs(gap.y) <= reach.y && Math.Abs(gap.z) <= reach.z;
        }

        static Vector3 HalfSize(Collider collider)
        {
            Vector3 size = collider.gameObject.primitive == PrimitiveType.Plane ? new Vector3(10, 0, 10) : new Vector3(1, 1, 1);
            return Vector3.Scale(collider.transform.lossyScale, size) * 0.5f;
        }
    }

    /// <summary>
    /// Keys held down, as the host holds them.
    /// </summary>
    public static class Input
    {
        public static bool GetKey(KeyCode key) => Engine.Keys.Contains(key);

        public static bool GetKey(string name) => Enum.TryParse(name, true, out KeyCode key) && GetKey(key);
    }
}
