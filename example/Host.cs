// The host's part of the engine for this example: it builds each scene's objects as the scene files
// would, starts the game at "loading", and turns the player's typed commands into clicks, contacts
// and frames. Start it with: dotnet run --project example
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Start queues the loading scene and runs one zero-second frame, which applies the load and builds
// its objects through sceneLoaded, so the first command meets a built scene.
Host.Start();
for (string line; !Host.quit && (line = Console.ReadLine()) != null;)
{
    try { Host.Do(line); }
    catch (Exception e) { Console.WriteLine(e.Message); }
}

/// <summary>Builds the scenes on sceneLoaded and carries out the player's commands.</summary>
public static class Host
{
    public static bool quit;
    const float step = 0.05f;
    /// <summary>
    /// Trigger pairs opened by enter; each wait frame sends them OnTriggerStay until leave removes
    /// them or a new scene's Build clears the list.
    /// </summary>
    static readonly List<(GameObject bus, GameObject other)> contacts = new();

    static readonly Type[] level =
    {
        typeof(LevelHandler), typeof(InGameTruckManager), typeof(MainUi), typeof(TimeTIMER), typeof(CarCrash),
        typeof(stationCollider), typeof(ForPanels), typeof(CameraChange), typeof(HornSound),
        typeof(ChangeButtonController), typeof(PlayerAI), typeof(move), typeof(RotateObject), typeof(Rain),
        typeof(TestTextures), typeof(CubeClose),
    };
    /// <summary>
    /// Build indexes this by the loaded scene's name, so a scene not listed here throws
    /// KeyNotFoundException in the frame that loads it.
    /// </summary>
    static readonly Dictionary<string, Type[]> scenes = new()
    {
        ["loading"] = new[] { typeof(Loading) },
        ["MainMenu"] = new[] { typeof(MainMenu), typeof(LevelManager) },
        ["Levels"] = level,
        ["Levels2"] = level,
    };

    // Fields that name, under another name, an object that the scene already has.
    static readonly Dictionary<string, string> sameAs = new()
    {
        ["playerfork"] = "RedTruck", ["playerfork2"] = "BlueTruck", ["playerfork3"] = "YellowTruck",
        ["redBus1"] = "RedTruck", ["panel2"] = "instPanellll",
    };
    // Objects that a player sees when the scene opens; every other object that a field names starts off.
    static readonly string[] shownAtStart = { "ring", "building", "p1", "meraTimer", "mainRCCcam", "redBuss", "LockImages", "RedTruck", "station" };
    // Fields that their script fills itself.
    static readonly string[] setByScript = { "wayPoints", "targetWp" };
    static readonly string[] keys = { "levelNum", "SelectedTruck", "CompleteLevel", "Activelevels", "ADSUNLOCK", "BlueTruckUnlocked" };

    /// <summary>
    /// A static constructor runs before Host is first used, so Build is hooked to sceneLoaded
    /// before Start asks for the first load, and Application.Quit ends the reading loop through
    /// quit.
    /// </summary>
    static Host()
    {
        SceneManager.sceneLoaded += Build;
        Application.quitting += () => quit = true;
    }

    /// <summary>Loads the game's first scene.</summary>
    public static void Start()
    {
        quit = false;
        contacts.Clear();
        SceneManager.LoadScene("loading");
        Engine.Frame(0);
    }

    /// <summary>The scene's object of that name, or null once it is gone.</summary>
    public static GameObject Get(string name) =>
        SceneManager.GetActiveScene().GetRootGameObjects().FirstOrDefault(o => o.name == name);

    public static void Do(string line)
    {
        // Blank input gives no words, so FirstOrDefault yields null and the null case does
        // nothing.
        var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (w.FirstOrDefault())
        {
            case "click":
                // Calls the method on every behaviour of the object; with an N it passes that int,
                // without one it calls with no arguments, e.g. click MainMenu level_load 2 calls
                // level_load(2).
                Find(w[1]).SendMessage(w[2], w.Length > 3 ? int.Parse(w[3]) : null);
                break;
            case "wait":
                // Frames fall at half steps, 0.025, 0.075 and so on, while below the asked time,
                // so wait 0.1 runs two frames and wait 2.5 runs fifty, and float drift cannot add
                // one.
                for (var t = step / 2; t < Number(w[1]); t += step)
                {
                    foreach (var (bus, other) in contacts.ToArray()) Touch(bus, other, "OnTriggerStay");
                    // Unscaled seconds; the engine multiplies them by Time.timeScale, so with a
                    // near-zero scale frames still run while scaled time barely moves.
                    Engine.Frame(step);
                }
                break;
            case "speed":
                // Sets the speed on all three buses, shown or hidden; where one is missing, Get
                // yields null and this throws.
                foreach (var bus in Buses()) bus.GetComponent<RCC_CarControllerV3>().speed = Number(w[1]);
                break;
            case "enter":
                // The bus side is the first active of red, blue and yellow; First throws when none
                // is active.
                var contact = (Buses().First(b => b.activeSelf), Find(w[1]));
                contacts.Add(contact);
                Touch(contact.Item1, contact.Item2, "OnTriggerEnter");
                break;
            case "leave":
                contacts.RemoveAll(c => c.other.name == w[1]);
                break;
            case "show":
                Show();
                break;
            case null:
                break;
            default:
                Console.WriteLine("commands: click OBJECT METHOD [N], wait SECONDS, speed V, enter OBJECT, leave OBJECT, show");
                break;
        }
    }

    static GameObject Find(string name) => Get(name) ?? throw new ArgumentException("no object named " + name);

    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    static IEnumerable<GameObject> Buses() => new[] { "RedTruck", "BlueTruck", "YellowTruck" }.Select(Get);

    /// <summary>A trigger contact reaches the scripts of both sides while both are active and there.</summary>
    static void Touch(GameObject bus, GameObject other, string message)
    {
        // Skips the pair when either side is hidden or the other object is no longer the scene's
        // object of that name, e.g. after it has been destroyed.
        if (!bus.activeSelf || !other.activeSelf || Get(other.name) != other) return;
        other.SendMessage(message, bus.GetComponent<Collider>());
        // The other side gets the bus's collider first; a collider is added to it on its first
        // contact if it had none.
        bus.SendMessage(message, other.GetComponent<Collider>() ?? other.AddComponent<Collider>());
    }

    static void Show()
    {
        Console.WriteLine($"scene {SceneManager.GetActiveScene().name}, time scale {Time.timeScale}, audio paused {AudioListener.pause}");
        foreach (var o in SceneManager.GetActiveScene().GetRootGameObjects().Where(o => o.activeSelf))
        {
            var at = o.transform.position == new Vector3() ? "" : o.transform.position.ToString();
            Console.WriteLine($"  {o.name} {at}{o.GetComponent<Text>()?.text}{o.GetComponent<Button>()?.image.sprite?.name}{o.GetComponent<Renderer>()?.material.mainTexture?.name}");
        }
        Console.WriteLine("PlayerPrefs " + string.Join(", ", keys.Select(k => $"{k}={PlayerPrefs.GetInt(k)}")));
        Console.WriteLine("banners " + string.Join(", ", admob.Admob.Instance().banners));
    }

    /// <summary>One object per script and per field that the scripts name, as the scene files would hold them.</summary>
    static void Build(Scene scene, LoadSceneMode mode)
    {
        contacts.Clear();
        // Each script gets an object named after its type, so click MainMenu reaches the MainMenu
        // script.
        foreach (var type in scenes[scene.name]) Wire(new GameObject(type.Name).AddComponent(type));
        if (!scene.name.StartsWith("Levels")) return;

        foreach (var bus in Buses())
        {
            bus.tag = "Player";
            bus.AddComponent<Collider>();
            bus.AddComponent<RCC_CarControllerV3>();
            // Wire first points redBus1 at RedTruck through sameAs; overwriting it gives each
            // bus's colliders their own bus.
            Wire(bus.AddComponent<redBusCollider>()).redBus1 = bus;
            Wire(bus.AddComponent<redBusCollider2>()).redBus1 = bus;
        }
        var passengersBus = Get("redBus2");
        Wire(passengersBus.AddComponent<dummyBuswork1>());
        Wire(passengersBus.AddComponent<PassengersHandling>());
        Wire(passengersBus.AddComponent<dummybuswork2>()).enabled = false;

        Get("stationCollider").tag = "stationcollider";
        Named("stationcollider2").tag = "stationcollider2";
        var starts = Get("LevelHandler").GetComponent<LevelHandler>().player_positions;
        // Start i sits at x = 100·i, so a bus placed for level 2 is at (200, 0, 0).
        for (var i = 0; i < starts.Length; i++) starts[i].position = new Vector3(100 * i, 0, 0);
        var route = Get("PlayerAI").GetComponent<PlayerAI>().wayPointParents;
        foreach (var point in new[] { new Vector3(0, 0, 20), new Vector3(20, 0, 20), new Vector3(0, 0, 0) })
        {
            var waypoint = new GameObject("waypoint");
            waypoint.transform.position = point;
            waypoint.transform.SetParent(route);
        }
        Get("TestTextures").AddComponent<Renderer>();
        Get("TimeTIMER").GetComponent<TimeTIMER>().gameTimer = 300;
    }

    static T Wire<T>(T script) where T : Component
    {
        foreach (var field in script.GetType().GetFields().Where(f => !f.IsStatic && !setByScript.Contains(f.Name)))
        {
            var value = Make(field.Name, field.FieldType);
            if (value != null) field.SetValue(script, value);
        }
        return script;
    }

    static object Make(string name, Type type)
    {
        if (type.IsArray)
        {
            // Arrays get five elements, element i named after the field plus i, e.g. a levels
            // field gives levels0 to levels4.
            var items = Array.CreateInstance(type.GetElementType(), 5);
            for (var i = 0; i < items.Length; i++) items.SetValue(Make(name + i, type.GetElementType()), i);
            return items;
        }
        // GameObject fields start hidden unless shownAtStart says otherwise, while Transform, Text
        // and Button fields get a shown object.
        if (type == typeof(GameObject)) return Named(name);
        if (type == typeof(Transform)) return Named(name, true).transform;
        if (type == typeof(Text) || type == typeof(Button)) return Named(name, true).AddComponent(type);
        if (type == typeof(Sprite)) return new Sprite { name = name };
        if (type == typeof(Texture)) return new Texture { name = name };
        return null;
    }

    static GameObject Named(string name, bool shown = false)
    {
        // The rename comes first, so playerfork2 and BlueTruck resolve to one object.
        name = sameAs.GetValueOrDefault(name, name);
        var found = Get(name);
        // An existing object is reused as it is, so fields of the same name share one object and a
        // later shown request does not turn it on.
        if (found != null) return found;
        var created = new GameObject(name);
        // Prefix match: with shown false, ring3 and LockImages2 start active while levels2 starts
        // inactive.
        created.SetActive(shown || shownAtStart.Any(name.StartsWith));
        return created;
    }
}
