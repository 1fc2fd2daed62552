// Stand-in for UnityEngine's Object, Component, MonoBehaviour and GameObject.
using System.Linq;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Base of everything the engine holds: a name, copies, and removal at the end of the frame.
    /// </summary>
    public class Object
    {
        static int count;
        internal readonly int id = ++count;

        public virtual string name { get; set; }

        public static GameObject Instantiate(GameObject original) => Engine.Clone(original);

        public static void Destroy(Object obj, float t = 0) => Engine.Destroy(obj, t);

        public static void DontDestroyOnLoad(Object target) => Engine.kept.Add(target as GameObject ?? ((Component)target).gameObject);

        public static T[] FindObjectsOfType<T>() where T : Component => Engine.Components<T>().ToArray();

        public override string ToString() => name;
    }

    /// <summary>
    /// A part added to a GameObject.
    /// </summary>
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        internal Component Copy() => (Component)MemberwiseClone();
    }

    /// <summary>
    /// A script: the frame loop calls its Awake, Start, Update and trigger messages by name.
    /// </summary>
    public class MonoBehaviour : Component
    {
        internal bool started;
    }

    /// <summary>
    /// An object of the scene: a Transform and the components added to it.
    /// </summary>
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal PrimitiveType? primitive;

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.roots.Add(this);
        }

        public Transform transform { get; }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            if (Engine.InScene(this))
                Engine.Call(component, "Awake");
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public static GameObject CreatePrimitive(PrimitiveType type)
        {
            GameObject primitive = new GameObject(type.ToString()) { primitive = type };
            primitive.AddComponent<MeshRenderer>();
            return primitive;
        }

        /// <summary>
        /// Finds an object by name; a leading '/' looks only at the objects without a parent.
        /// </summary>
        public static GameObject Find(string name)
        {
            bool rootOnly = name.StartsWith("/");
            return Engine.Objects().FirstOrDefault(o => o.name == name.TrimStart('/') && (!rootOnly || o.transform.parent == null));
        }
    }
}
