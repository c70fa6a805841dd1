// Stand-in for Unity's engine (UnityEngine), which is not rebuilt: the object model the game's
// scripts call. Objects belong to the scene that the player loop (Player.cs) has loaded.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        /// <summary>Copies a GameObject and its components into the current scene.</summary>
        public static Object Instantiate(Object original)
        {
            // Unlike Unity, which copies any Object with its children and keeps the original's
            // position, this stub takes only a GameObject, copies no children, gives the clone a
            // new Transform and copies the other components shallowly.
            var source = (GameObject) original;
            var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
            foreach (Component component in source.GetComponents<Component>().Skip(1))
                copy.Add((Component) component.MemberwiseClone());
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public Rigidbody rigidbody => GetComponent<Rigidbody>();
        public AudioSource audio => GetComponent<AudioSource>();
        public string tag => gameObject.tag;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        public Component GetComponent(Type type) => gameObject.GetComponent(type);
        public Component GetComponent(string type) => gameObject.GetComponent(type);
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public static void print(object message) => Console.WriteLine(message);
    }

    public sealed class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();

        public string tag { get; set; } = "Untagged";
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Player.scene.Add(this);
        }

        /// <summary>
        /// As Unity's serializer does, each public GUIStyle field left null gets a new GUIStyle.
        /// </summary>
        public T AddComponent<T>() where T : Component, new() => (T) Add(new T());

        internal Component Add(Component component)
        {
            component.gameObject = this;
            if (component is MonoBehaviour behaviour)
                behaviour.awoken = behaviour.started = false;
            foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                if (field.FieldType == typeof(GUIStyle) && field.GetValue(component) == null)
                    field.SetValue(component, new GUIStyle());
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() where T : Component => components.OfType<T>().ToArray();
        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
        public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);

        /// <summary>
        /// Unity's Find also takes a path with slashes; here only a whole name matches.
        /// </summary>
        public static GameObject Find(string name) => Player.scene.FirstOrDefault(o => o.name == name);
    }
}
