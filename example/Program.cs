// The start: plays the host's part. It hands the stand-in player the build settings and the
// objects each scene holds (scenes are not written, so this says it, as a scene file would), then
// turns the commands typed on standard input into input, one frame each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// A scene's place in this list is its build index; Player.Start keeps this same list.
    /// </summary>
    public static readonly List<KeyValuePair<string, Action>> BuildSettings = new List<KeyValuePair<string, Action>>();

    /// <summary>
    /// Order fixes the indices: MainMenu 0, level1 to level8 1 to 8, LevelsMenu 9, Loading 10, Menu
    /// 11.
    /// </summary>
    static Program()
    {
        Scene("MainMenu", () => new GameObject("MainMenu").AddComponent<MainMenuNew>());
        for (int i = 1; i <= 8; i++)
            Scene("level" + i, Level);
        Scene("LevelsMenu", LevelsMenu);
        Scene("Loading", () => { });
        Scene("Menu", Menu);
    }

    static void Scene(string name, Action objects) => BuildSettings.Add(new KeyValuePair<string, Action>(name, objects));

    public static void Main(string[] args)
    {
        Start(args.Length > 0 ? args[0] : BuildSettings[0].Key);
        string line;
        // Quit is checked before each read, so no line is read after Application.Quit.
        while (!Player.quit && (line = Console.ReadLine()) != null)
            Run(line);
    }

    /// <summary>
    /// The name must be in BuildSettings; otherwise FindIndex gives -1 and Player.Load indexes the
    /// list with it.
    /// </summary>
    public static void Start(string scene) => Player.Start(BuildSettings, BuildSettings.FindIndex(s => s.Key == scene));

    /// <summary>Runs one command; each input command applies its input and runs one frame.</summary>
    public static void Run(string line)
    {
        // A blank line yields no words, so FirstOrDefault gives null and no frame runs.
        string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float Number(int i) => float.Parse(word[i], CultureInfo.InvariantCulture);
        // The first object of the loaded scene with that name, or null; the commands below need a
        // name that exists.
        GameObject Named() => GameObject.Find(word[1]);
        switch (word.FirstOrDefault())
        {
            case null:
                break;
            case "show":
                // The frame comes first because drawn holds only what the latest GUI pass drew.
                Player.Frame();
                Player.drawn.ForEach(Console.WriteLine);
                break;
            case "click":
                Player.click = new Vector2(Number(1), Number(2));
                Player.Frame();
                break;
            case "key":
                // Matched case-insensitively, so key escape gives Escape; Frame clears the key
                // afterwards, so it is down for one frame only.
                Player.key = Enum.Parse<KeyCode>(word[1], true);
                Player.Frame();
                break;
            case "touch":
                // Typed from the top-left and flipped: touch 0 100 80 stores (100, 400) on the
                // 480-high screen; the finger stays down until lift.
                Player.fingers[int.Parse(word[1])] = new Vector2(Number(2), Screen.height - Number(3));
                Player.Frame();
                break;
            case "lift":
                Player.fingers.Remove(int.Parse(word[1]));
                Player.Frame();
                break;
            case "hover":
                // Inside the frame the message arrives after Start and before Update, and the name
                // is looked up there.
                Player.Frame(() => Player.SendMessage(Named(), "OnMouseEnter"));
                break;
            case "leave":
                Player.Frame(() => Player.SendMessage(Named(), "OnMouseExit"));
                break;
            case "press":
                Player.Frame(() => Player.SendMessage(Named(), "OnMouseDown"));
                break;
            case "move":
                Named().transform.position = new Vector3(Number(2), Number(3), Number(4));
                Player.Frame();
                break;
            case "spin":
                Named().GetComponent<WheelCollider>().rpm = Number(2);
                Player.Frame();
                break;
            case "hit":
                // The first name is the object that is hit; the second's Collider becomes the
                // contact's otherCollider.
                Player.Frame(() => Player.Hit(Named(), GameObject.Find(word[2])));
                break;
            case "wait":
                // Seconds become frames at step: wait 2 gives 60 frames and wait 0.01 rounds to
                // none; a quit ends the wait early.
                for (int frame = (int) Math.Round(Number(1) / Player.step); frame > 0 && !Player.quit; frame--)
                    Player.Frame();
                break;
            case "state":
                State(Named());
                break;
            default:
                Console.WriteLine("unknown command " + word[0]);
                break;
        }
    }

    /// <summary>Prints each public field and property of simple type of each component, without running a frame.</summary>
    static void State(GameObject target)
    {
        foreach (Component component in target.GetComponents<Component>())
        {
            Type type = component.GetType();
            var members = type.GetFields(BindingFlags.Public | BindingFlags.Instance).Select(f => (f.Name, f.FieldType, f.DeclaringType, Value: (Func<object>) (() => f.GetValue(component))))
                .Concat(type.GetProperties(BindingFlags.Public | BindingFlags.Instance).Select(p => (p.Name, p.PropertyType, p.DeclaringType, Value: (Func<object>) (() => p.GetValue(component)))));
            // Members declared on Component and Object, such as name, gameObject and tag, are left
            // out; enabled from Behaviour stays.
            foreach (var member in members.Where(m => m.DeclaringType != typeof(Component) && m.DeclaringType != typeof(UnityEngine.Object)))
            {
                Type t = member.Item2;
                // Arrays such as GearRatio and references are skipped; floats print through
                // Mathf.Text, so 1/3 shows as 0.33.
                if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(Vector3) || t == typeof(Color))
                    Console.WriteLine(type.Name + "." + member.Name + " = " + (member.Value() is float f ? Mathf.Text(f) : member.Value()));
            }
            // material is a reference, passed over above, so its color is printed by itself.
            if (component is Renderer renderer)
                Console.WriteLine("Renderer.material.color = " + renderer.material.color);
        }
    }

    /// <summary>A level: the truck at the origin facing +z, the parking area ahead and a car in the way.</summary>
    static void Level()
    {
        // Player.Load sends Awake only after this method returns, so every field set below is in
        // place by then.
        var truck = new GameObject("sattelzugmaschine_02");
        truck.AddComponent<Rigidbody>();
        truck.AddComponent<AudioSource>();
        var car = truck.AddComponent<PlayerCar_Script>();
        car.GearRatio = new float[] { 4, 3, 2, 1 };
        car.FrontLeftWheel = Child(truck, "FrontLeftWheel").AddComponent<WheelCollider>();
        car.FrontRightWheel = Child(truck, "FrontRightWheel").AddComponent<WheelCollider>();
        car.BackLeftWheel = Child(truck, "BackLeftWheel").AddComponent<WheelCollider>();
        car.BackRightWheel = Child(truck, "BackRightWheel").AddComponent<WheelCollider>();
        truck.AddComponent<tuchsteering>();
        Child(truck, "Camera");
        new GameObject("parkingarea").transform.position = new Vector3(0, 0, 40);
        var traffic = new GameObject("TrafficCar") { tag = "trafic" };
        // The Collider lets hit sattelzugmaschine_02 TrafficCar fill in otherCollider.
        traffic.AddComponent<Collider>();
        traffic.transform.position = new Vector3(5, 0, 20);
    }

    /// <summary>
    /// The GameObject constructor puts the child in the scene, and SetParent lets FindChild reach
    /// it from the parent.
    /// </summary>
    static GameObject Child(GameObject parent, string name)
    {
        var child = new GameObject(name);
        child.transform.SetParent(parent.transform);
        return child;
    }

    static void LevelsMenu()
    {
        var menu = new GameObject("LevelsMenu");
        var script = menu.AddComponent<LevelsMenuScript>();
        script.gui_Texture = menu.AddComponent<GUITexture>();
        script.loadingAd = new GameObject("LoadingAd");
        new GameObject("ProgressBar").AddComponent<Renderer>();
    }

    static void Menu()
    {
        // Two items, each with a Renderer and a MenuControl; only Quit has isQuit set.
        foreach (string name in new[] { "Play", "Quit" })
        {
            var item = new GameObject(name);
            item.AddComponent<Renderer>();
            item.AddComponent<MenuControl>().isQuit = name == "Quit";
        }
    }
}
