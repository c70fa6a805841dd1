// Stand-in for the Unity player's loop, the engine's part that the host does not write: it loads
// the scenes of the build settings that the host hands it and calls the scripts' messages by name,
// one frame at a time, with the input the host set for that frame.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Player
    {
        /// <summary>The fixed time step of a frame, in seconds.</summary>
        public const float step = 1f / 30;

        internal static List<KeyValuePair<string, Action>> buildSettings;
        internal static List<GameObject> scene = new List<GameObject>();
        internal static int level;
        internal static int? next;
        internal static AsyncOperation loading;

        /// <summary>What the last GUI pass drew, a line each.</summary>
        public static readonly List<string> drawn = new List<string>();
        /// <summary>The input of the next frame: a click in GUI points, a key going down, the fingers down in screen pixels.</summary>
        public static Vector2? click;
        public static KeyCode key;
        public static readonly Dictionary<int, Vector2> fingers = new Dictionary<int, Vector2>();
        public static bool quit;

        /// <summary>Starts a run, as a new process would, at one scene of the build settings (a name and the code that makes its objects).</summary>
        public static void Start(List<KeyValuePair<string, Action>> build, int index)
        {
            buildSettings = build;
            PlayerPrefs.values.Clear();
            fingers.Clear();
            Time.time = 0;
            Time.timeScale = 1;
            loading = null;
            quit = false;
            Load(index);
        }

        /// <summary>
        /// One frame: Start on behaviours new since the last one, the host's events (mouse and
        /// physics messages), Update on enabled behaviours, a GUI pass; then time moves on and a
        /// requested or finished asynchronous load takes place.
        /// </summary>
        public static void Frame(Action events = null)
        {
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.started && b.enabled))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            events?.Invoke();
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => b.enabled))
                Send(behaviour, "Update");
            GuiPass(() =>
            {
                foreach (MonoBehaviour behaviour in Behaviours().Where(b => b.enabled))
                    Send(behaviour, "OnGUI");
            });
            key = KeyCode.None;
            Time.time += step * Time.timeScale;
            Time.timeSinceLevelLoad += step * Time.timeScale;
            if (loading != null)
            {
                loading.progress = Math.Min(1, loading.progress + 0.25f);
                if (loading.progress == 1)
                {
                    loading.isDone = true;
                    next = loading.level;
                    loading = null;
                }
            }
            if (next != null)
                Load(next.Value);
        }

        /// <summary>Runs OnGUI code with the frame's click, recording what it draws.</summary>
        public static void GuiPass(Action onGUI)
        {
            drawn.Clear();
            GUI.click = click;
            click = null;
            onGUI();
        }

        public static void SendMessage(GameObject target, string message, params object[] args)
        {
            foreach (Component component in target.GetComponents<Component>())
                Send(component, message, args);
        }

        /// <summary>What the physics would report: target collides with other.</summary>
        public static void Hit(GameObject target, GameObject other)
        {
            var contact = new ContactPoint { otherCollider = other.GetComponent<Collider>() };
            SendMessage(target, "OnCollisionEnter", new Collision { contacts = new[] { contact } });
        }

        static void Load(int index)
        {
            next = null;
            level = index;
            scene = new List<GameObject>();
            Time.timeSinceLevelLoad = 0;
            Console.WriteLine("scene " + buildSettings[index].Key + " (" + index + ")");
            buildSettings[index].Value();
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.awoken))
            {
                behaviour.awoken = true;
                Send(behaviour, "Awake");
                Send(behaviour, "OnEnable");
            }
        }

        static List<MonoBehaviour> Behaviours() => scene.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();

        static void Send(Component component, string message, params object[] args)
        {
            MethodInfo method = component.GetType().GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            method?.Invoke(component, args);
        }
    }
}
