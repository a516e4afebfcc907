// The example host: Unity's part, over the stand-in in stubs/. It builds each scene from the
// project's classes as it loads, runs frames, and turns each line of standard input into what
// Unity, the device or a service would send (Run below lists the commands).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// Parentless objects made since the last Build; each stays inactive here until the end of
    /// Build, which activates them in the order they were made.
    /// </summary>
    static readonly List<GameObject> s_Roots = new List<GameObject>();
    /// <summary>
    /// Set by Application.quitting; Main checks it before reading each line, so a quit ends input
    /// after the command that caused it, and Start clears it again.
    /// </summary>
    static bool s_Quit;

    static Host()
    {
        // Each scene load builds that scene's objects from its build index.
        SceneManager.sceneLoaded += (scene, mode) => Build(scene.buildIndex);
        Application.quitting += () => s_Quit = true;
        // Nothing in the project listens to these; the host logs them.
        Passenger.OnStartMission += started => Debug.Log("OnStartMission(" + started + ")");
        InitOneSignal.SetFullFuel += () => Debug.Log("SetFullFuel");
    }

    /// <summary>
    /// Start has to run before the loop so that scene 0's objects exist when the first command
    /// names them; the loop also ends at the end of input.
    /// </summary>
    public static void Main()
    {
        Start();
        string line;
        while (!s_Quit && (line = Console.ReadLine()) != null)
            Run(line);
    }

    public static void Start()
    {
        s_Quit = false;
        SceneManager.LoadScene(0);
        // One frame runs so that the behaviours active by then get their Start call before any
        // command arrives.
        EngineLoop.RunFrames(1);
    }

    // Roots stay inactive until the scene is built, so that their fields are set before Awake, as
    // Unity's scene loader does; a child starts at its parent's place, in its parent's state.
    static GameObject Make(string name, GameObject parent, params Type[] components)
    {
        var gameObject = new GameObject(name);
        // Object converts to bool here: null gives false, so a root starts inactive; a child gets
        // true but stays inactive in the hierarchy while its root is.
        gameObject.SetActive(parent);
        // The tuple sets the position first, while there is no parent, and the parent setter then
        // keeps that world position, so the child sits exactly where its parent is.
        if (parent)
            (gameObject.transform.position, gameObject.transform.parent) = (parent.transform.position, parent.transform);
        else
            s_Roots.Add(gameObject);
        // The object is not active in the hierarchy yet, so AddComponent calls no Awake; that
        // waits for Build's final activation, after the fields are set.
        foreach (Type type in components)
            gameObject.AddComponent(type);
        return gameObject;
    }

    /// <summary>
    /// As Make, then moves the object to world (x, y, z) while it keeps its parent: Handle under
    /// Car at (20,0,0) ends at (19,0,0), one unit toward the origin.
    /// </summary>
    static GameObject Make(string name, GameObject parent, float x, float y, float z, params Type[] components)
    {
        GameObject gameObject = Make(name, parent, components);
        gameObject.transform.position = new Vector3(x, y, z);
        return gameObject;
    }

    static void Build(int scene)
    {
        // Index 0 gets the menu; every other index gets the drive scene.
        if (scene == 0)
        {
            Make("Menu", null, typeof(guiController), typeof(_ManageUI));
            Make("Money", null, typeof(Text), typeof(MainMenuInit));
            Make("Ads", null, typeof(AdManager), typeof(SetIronSource));
            Make("Social", null, typeof(GPGSManager));
            Make("Push", null, typeof(InitOneSignal));
        }
        else
        {
            Make("GameControl", null, typeof(GameControl));
            GameObject hud = Make("HUD", null, typeof(guiController));
            s_Roots.Remove(hud); // the in-game buttons start hidden: the tutorial shows them
            GameObject tutorial = Make("Tutorial", null, typeof(TutorialManager));
            for (int i = 0; i < 3; i++)
                Make("Page" + i, tutorial).SetActive(i == 0);
            // The private field is set by reflection before activation, so TutorialManager's Awake
            // already finds the HUD in it.
            Set(tutorial.GetComponent<TutorialManager>(), "m_DisabledObjects", new[] { hud });

            GameObject waypoints = Make("Waypoints", null);
            // With the container at the origin these are world points (10,0,0), (10,0,10) and
            // (0,0,10), in child order.
            Make("Waypoint0", waypoints, 10, 0, 0);
            Make("Waypoint1", waypoints, 10, 0, 10);
            Make("Waypoint2", waypoints, 0, 0, 10);
            GameObject human = Make("Human", null, typeof(AudioSource), typeof(HumanNavigator));
            var navigator = human.GetComponent<HumanNavigator>();
            Set(navigator, "m_WaypointContainer", waypoints.transform);
            Set(navigator, "m_RotateSpeed", 1f);
            Set(navigator, "m_DisturbClip", Clip("Disturb", 1));

            // Handle and Seat are children of the car, so when the car moves they move with it.
            GameObject car = Make("Car", null, 20, 0, 0, typeof(CarComponents), typeof(VehicleControl), typeof(Rigidbody), typeof(Collider));
            GameObject handle = Make("Handle", car, 19, 0, 0, typeof(Collider));
            car.tag = "Vehicle";
            handle.tag = "PassengerHandle";
            handle.GetComponent<Collider>().isTrigger = true;
            var parts = car.GetComponent<CarComponents>();
            parts.passengerHandleTrigger = handle.transform;
            parts.passengerSitPoint = Make("Seat", car, 20, 0.5f, 0).transform;

            // The passenger starts at (17,0,0), two units from the handle at (19,0,0).
            GameObject passenger = Make("Passenger", null, 17, 0, 0, typeof(Collider), typeof(Rigidbody), typeof(Animator),
                typeof(NavMeshAgent), typeof(AudioSource), typeof(ThirdPersonCharacter), typeof(Passenger));
            passenger.GetComponent<NavMeshAgent>().stoppingDistance = 1;
            GameObject skeleton = Make("Skeleton", passenger);
            Make("Limb0", skeleton, typeof(Rigidbody), typeof(Collider));
            Make("Limb1", skeleton, typeof(Rigidbody), typeof(Collider));
            var rider = passenger.GetComponent<Passenger>();
            rider.playerRoot = skeleton.transform;
            rider.deathSoundClips = new[] { Clip("Death0", 2), Clip("Death1", 2) };
        }
        // Roots wake in the order they were made, so in the drive scene GameControl's Awake sets
        // GameControl.manager before any later root's Awake runs.
        foreach (GameObject root in s_Roots)
            root.SetActive(true);
        s_Roots.Clear();
    }

    /// <summary>
    /// One channel at 44100 Hz, so 44100 * seconds samples give a clip exactly that many seconds
    /// long.
    /// </summary>
    static AudioClip Clip(string name, int seconds) => AudioClip.Create(name, 44100 * seconds, 1, 44100, false);

    /// <summary>
    /// Finds non-public instance fields, but not private ones declared on a base class; a wrong
    /// name gives null, and SetValue then throws NullReferenceException.
    /// </summary>
    static void Set(object component, string field, object value) =>
        component.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(component, value);

    /// <summary>
    /// Throws instead of returning null, so a command that names a missing or inactive object ends
    /// in Run's catch.
    /// </summary>
    static GameObject Find(string name) => GameObject.Find(name) ?? throw new ArgumentException("no active object " + name);

    /// <summary>
    /// Invariant culture, so "2.5" parses as 2.5 whatever the machine's locale.
    /// </summary>
    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    static Vector3 Vector(string text)
    {
        // "1,2,3" gives (1,2,3); extra parts are ignored, and fewer than three throw
        // IndexOutOfRangeException.
        float[] xyz = text.Split(',').Select(Number).ToArray();
        return new Vector3(xyz[0], xyz[1], xyz[2]);
    }

    // Carries out one line of input; as in Unity, each arrives in a frame, and "frames n" runs n.
    public static void Run(string line)
    {
        // Runs of spaces count as one; a blank line gives no words, so FirstOrDefault is null and
        // nothing runs, not even a frame.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (words.FirstOrDefault())
            {
                case null:
                    return;
                case "frames":
                    // Returns before the shared frame below, so "frames 3" runs exactly three
                    // frames.
                    EngineLoop.RunFrames(int.Parse(words[1]));
                    return;
                case "show":
                    // Uses GameObject.Find directly, so a missing object is logged instead of
                    // throwing; like frames, show runs no frame.
                    GameObject shown = GameObject.Find(words[1]);
                    Transform parent = shown ? shown.transform.parent : null;
                    Debug.Log(!shown ? words[1] + ": not found or inactive" : words[1] + ": active, position " + shown.transform.position
                        + ", rotation " + shown.transform.eulerAngles + ", parent " + (parent ? parent.gameObject.name : "none"));
                    return;
                case "set":
                    // Searches the object's components in order, Transform first, for a public
                    // instance field of that name; if none has it, First throws
                    // InvalidOperationException.
                    var field = Find(words[1]).GetComponents<Component>().Select(c => (c, f: c.GetType().GetField(words[2]))).First(x => x.f != null);
                    // The text is converted to the field's type: "True" stores true in a bool
                    // field, "3" stores 3 in an int field.
                    field.f.SetValue(field.c, Convert.ChangeType(words[3], field.f.FieldType, CultureInfo.InvariantCulture));
                    break;
                case "prefs":
                    // A dot picks the float setter: "prefs k 2.5" stores a float and "prefs k 3"
                    // an int.
                    if (words[2].Contains('.'))
                        PlayerPrefs.SetFloat(words[1], Number(words[2]));
                    else
                        PlayerPrefs.SetInt(words[1], int.Parse(words[2]));
                    break;
                case "push":
                    OneSignal.Open(new Dictionary<string, object> { [words[1]] = words[2] });
                    break;
                case "fill":
                    // Only these two kinds are accepted; any other word throws before Fill, so
                    // nothing becomes ready.
                    if (words[1] != "rewarded" && words[1] != "interstitial")
                        throw new ArgumentException("no ad kind " + words[1]);
                    IronSource.Agent.Fill(words[1] == "rewarded");
                    break;
                case "enter":
                case "stay":
                    // "enter A B" calls OnTriggerEnter on A's behaviours with B's Collider, and
                    // "stay" calls OnTriggerStay; no physics decides this, only the command.
                    Find(words[1]).SendMessage(words[0] == "enter" ? "OnTriggerEnter" : "OnTriggerStay", Find(words[2]).GetComponent<Collider>());
                    break;
                case "hit":
                    Rigidbody body = Find(words[2]).GetComponent<Rigidbody>();
                    // "hit A B 5" gives B a velocity of 5 along its forward, which is (0,0,5)
                    // while unrotated, and then sends A OnCollisionEnter with B's collider and
                    // body.
                    body.velocity = body.transform.forward * Number(words[3]);
                    Find(words[1]).SendMessage("OnCollisionEnter", new Collision { collider = body.GetComponent<Collider>(), rigidbody = body });
                    break;
                case "move":
                    Find(words[1]).transform.position = Vector(words[2]);
                    break;
                default:
                    // Any other first word names an object and the second a method: with no third
                    // word the method gets no argument, a word with commas gives a Vector3, and
                    // anything else gives a float, which Call converts to the parameter's type.
                    Find(words[0]).SendMessage(words[1], words.Length < 3 ? null : words[2].Contains(',') ? Vector(words[2]) : Number(words[2]));
                    break;
            }
            // Each command that gets this far is followed by one frame, so its effects reach
            // Update before the next line is read.
            EngineLoop.RunFrames(1);
        }
        catch (Exception e)
        {
            // Bad arguments, missing objects and exceptions thrown inside a sent method all end
            // here; each is logged, and the host goes on to the next line.
            Debug.Log("Can't run '" + line + "': " + e.Message);
        }
    }
}
