// The engine's part for the game's scripts: builds in code each scene that they load, sets their
// fields as the editor would, and plays from commands read one a line. There are no scene files or
// art: objects carry only the components that the scripts use, and clips and materials are blank
// placeholders.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using BeeAdsSDK;
using SWS;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Holds the table of scene builders and the state of the scene being built. Main feeds it lines
/// from standard input until the input ends.
/// </summary>
public class Host
{
    /// <summary>
    /// Unscaled seconds played by each frame. A wait of 1 second becomes 50 frames.
    /// </summary>
    const float frameTime = 0.02f;

    /// <summary>
    /// Maps a scene name to the method that builds it. A builder only makes objects and sets
    /// fields, and Load activates them afterwards.
    /// </summary>
    readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
    /// <summary>Objects that the scene being built holds active.</summary>
    readonly List<GameObject> starting = new List<GameObject>();
    /// <summary>Pairs of a trigger and an object inside it.</summary>
    readonly List<GameObject[]> contacts = new List<GameObject[]>();

    public static void Main(string[] args)
    {
        // With no argument the run starts in LevelSelection.
        Host host = new Host(args.Length > 0 ? args[0] : "LevelSelection");
        string line;
        // Each line is one command followed by at least one frame, so the scene advances even when
        // a command fails.
        while ((line = Console.ReadLine()) != null)
        {
            host.Run(line);
        }
    }

    public Host(string scene)
    {
        scenes["LevelSelection"] = LevelSelection;
        scenes["TruckSelection"] = TruckSelection;
        // The gameplay scene is keyed by whatever name GameConstant.sceneToLoad holds, so a script
        // that loads that name gets GamePlay built.
        scenes[GameConstant.sceneToLoad] = GamePlay;
        // Loading MainMenu prints its name and leaves a scene with no objects at all.
        scenes["MainMenu"] = delegate { };
        // Builds the first scene and plays its first frame before any command is read.
        Load(scene);
    }

    /// <summary>
    /// Carries out one command, then plays one frame, or the frames of a wait.
    /// </summary>
    public void Run(string line)
    {
        // Split on spaces with empty entries dropped, so doubled spaces are harmless. A blank line
        // returns before the frame loop and plays no frame.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        // Only wait changes this. Every other command, failed or not, plays exactly one frame.
        int frames = 1;
        try
        {
            switch (words[0])
            {
                case "enter":
                    // Takes the trigger first and the object entering it second. A missing word
                    // throws IndexOutOfRangeException, which the filter below catches.
                    Touch(Need(words[1]), Need(words[2]), true);
                    break;
                case "exit":
                    Touch(Need(words[1]), Need(words[2]), false);
                    break;
                case "move":
                    // Sets the position directly. No trigger message follows from a move; contacts
                    // change only through enter and exit.
                    Need(words[1]).transform.position = new Vector3(Number(words[2]), Number(words[3]), Number(words[4]));
                    break;
                case "key":
                    // An unknown key name makes Enum.Parse throw ArgumentException. The key counts
                    // as down only in the frame that Run plays next, because Frame clears it.
                    PlayerLoop.PressKey(Enum.Parse<KeyCode>(words[1]));
                    break;
                case "wait":
                    // Rounds to the nearest whole frame, with a floor of one. For example, "wait
                    // 0.5" gives 0.5 / 0.02 = 25 frames. "wait 0.01" gives 0.5, which Math.Round
                    // takes to 0 (ties go to even), and Math.Max lifts that to 1.
                    frames = Math.Max(1, (int)Math.Round(Number(words[1]) / frameTime));
                    break;
                case "show":
                    Show(Need(words[1]));
                    break;
                case "prefs":
                    // Prints each named key with its stored integer, or 0 for a key never set.
                    for (int i = 1; i < words.Length; i++)
                    {
                        Console.WriteLine(words[i] + " " + PlayerPrefs.GetInt(words[i], 0));
                    }
                    break;
                default:
                    // Any other first word is an object name and the second is a method name. An
                    // optional third word is parsed as an int and passed as the argument, so "X M
                    // 2" sends M(2) to the behaviours on X. A non-numeric third word throws
                    // FormatException.
                    Click(Need(words[0]), words[1], words.Length > 2 ? (object)int.Parse(words[2]) : null);
                    break;
            }
        }
        catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException)
        {
            Console.WriteLine("cannot do \"" + line + "\": " + e.Message);
        }
        // Runs after the try, so a reported failure still advances time.
        for (int i = 0; i < frames; i++)
        {
            Frame();
        }
    }

    void Frame()
    {
        // The engine's frame runs first, then the stay messages, then any scene change, so the
        // whole frame finishes in the old scene.
        PlayerLoop.Frame(frameTime);
        // Every recorded pair gets OnTriggerStay each frame while both of its objects are
        // touchable. Pairs with an inactive object stay recorded and resume once it is active
        // again.
        foreach (GameObject[] contact in contacts.ToArray())
        {
            if (Touchable(contact[0]) && Touchable(contact[1]))
            {
                // Sends the other object's Collider, which Touch checked existed when the pair was
                // recorded.
                contact[0].SendMessage("OnTriggerStay", contact[1].GetComponent<Collider>());
            }
        }
        // A scene asked for during this frame is built only now, after all of the frame's
        // messages.
        if (SceneManager.requestedScene != null)
        {
            Load(SceneManager.requestedScene);
        }
    }

    void Load(string scene)
    {
        // Cleared first, so a load requested while the new scene builds or plays its first frame
        // survives for the next Frame to carry out.
        SceneManager.requestedScene = null;
        // Clear deactivates the old objects, so their behaviours get OnDisable. Dropping the
        // contacts keeps old pairs from sending stay messages in the new scene.
        PlayerLoop.Clear();
        contacts.Clear();
        starting.Clear();
        Action build;
        // For an unknown name the old scene is already gone, so the run goes on with no objects.
        if (!scenes.TryGetValue(scene, out build))
        {
            Console.WriteLine("no scene " + scene);
            return;
        }
        // Objects are activated only after the builder has set every field. Behaviours therefore
        // get Awake and OnEnable with their references already assigned, in the order the objects
        // were made.
        build();
        foreach (GameObject gameObject in starting)
        {
            gameObject.SetActive(true);
        }
        Console.WriteLine("scene " + scene);
        // The scene's first frame, in which its behaviours start.
        PlayerLoop.Frame(frameTime);
    }

    static GameObject Need(string name)
    {
        // Searches every object of the loaded scene, inactive ones included, and returns the first
        // one with that name.
        GameObject gameObject = PlayerLoop.Find(name);
        if (gameObject == null)
        {
            throw new ArgumentException("no object " + name);
        }
        return gameObject;
    }

    static float Number(string word)
    {
        // Invariant culture, so "1.5" parses the same under any system locale.
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// True when the object is active, has not been destroyed, and has either no collider or an
    /// enabled one. A trigger without a collider therefore still counts.
    /// </summary>
    static bool Touchable(GameObject gameObject)
    {
        Collider collider = gameObject.GetComponent<Collider>();
        return gameObject.activeSelf && PlayerLoop.objects.Contains(gameObject) && (collider == null || collider.enabled);
    }

    /// <summary>
    /// A click on a button: its handler on the object gets the button's number, if it has one.
    /// </summary>
    static void Click(GameObject target, string methodName, object value)
    {
        // Rejects inactive targets and names that no behaviour declares, so a mistyped method is
        // reported instead of passing in silence. The lookup uses the same binding flags as
        // message delivery.
        if (!target.activeSelf)
        {
            throw new ArgumentException(target.name + " is inactive");
        }
        bool found = false;
        foreach (MonoBehaviour behaviour in target.GetComponents<MonoBehaviour>())
        {
            found |= behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) != null;
        }
        if (!found)
        {
            throw new ArgumentException(target.name + " has no method " + methodName);
        }
        // Delivered to every behaviour on the target that has the method. An exception inside a
        // handler is logged by the message call and does not reach Run.
        target.SendMessage(methodName, value);
    }

    void Touch(GameObject trigger, GameObject other, bool entering)
    {
        // Checked before anything is recorded, so an enter for an object without a collider leaves
        // no pair.
        Collider collider = other.GetComponent<Collider>();
        if (collider == null)
        {
            throw new ArgumentException(other.name + " has no collider");
        }
        // A second enter for the same pair, or an exit with no matching enter, does nothing.
        GameObject[] contact = contacts.Find(pair => pair[0] == trigger && pair[1] == other);
        if (entering && contact == null)
        {
            // The pair is recorded even when it is not touchable. For example, an enter while the
            // trigger is inactive sends no OnTriggerEnter, but stay messages begin once both
            // objects become touchable.
            contacts.Add(new[] { trigger, other });
            if (Touchable(trigger) && Touchable(other))
            {
                trigger.SendMessage("OnTriggerEnter", collider);
            }
        }
        else if (!entering && contact != null)
        {
            // The pair is removed whether or not it is touchable, but OnTriggerExit is sent only
            // when it is.
            contacts.Remove(contact);
            if (Touchable(trigger) && Touchable(other))
            {
                trigger.SendMessage("OnTriggerExit", collider);
            }
        }
    }

    /// <summary>
    /// Prints one line. For example, the Ground object gives "Ground active, position (0.00, 0.00,
    /// 0.00), angles (0.00, 0.00, 0.00), BoxCollider enabled True". Its Transform matches no branch
    /// and adds nothing.
    /// </summary>
    static void Show(GameObject gameObject)
    {
        List<string> parts = new List<string>();
        parts.Add(gameObject.name + (gameObject.activeSelf ? " active" : " inactive"));
        parts.Add("position " + gameObject.transform.position);
        parts.Add("angles " + gameObject.transform.eulerAngles);
        // Each component adds at most one part, taken from the first branch whose type it matches.
        // Behaviour comes after the specific types and catches scripts, AudioListener and
        // Animator.
        foreach (Component component in gameObject.GetComponents<Component>())
        {
            string name = component.GetType().Name;
            if (component is Text)
            {
                parts.Add("text \"" + ((Text)component).text + "\"");
            }
            else if (component is Image)
            {
                // Two decimals in invariant culture, so a full bar prints "fill 1.00".
                parts.Add("fill " + ((Image)component).fillAmount.ToString("F2", CultureInfo.InvariantCulture));
            }
            else if (component is Rigidbody)
            {
                parts.Add("isKinematic " + ((Rigidbody)component).isKinematic);
            }
            else if (component is Button)
            {
                parts.Add("interactable " + ((Button)component).interactable);
            }
            else if (component is Collider)
            {
                parts.Add(name + " enabled " + ((Collider)component).enabled);
            }
            else if (component is SpriteRenderer)
            {
                parts.Add(name + " enabled " + ((SpriteRenderer)component).enabled);
            }
            else if (component is Behaviour)
            {
                parts.Add(name + " enabled " + ((Behaviour)component).enabled);
            }
            else if (component is AudioSource)
            {
                AudioSource source = (AudioSource)component;
                parts.Add("clip " + (source.clip != null ? source.clip.name : "none") + " loop " + source.loop);
            }
            else if (component is Light)
            {
                // Also prints the scene-wide skybox, since only lighting objects carry the Light
                // component.
                parts.Add("color " + ((Light)component).color + " skybox " + (RenderSettings.skybox != null ? RenderSettings.skybox.name : "none"));
            }
            else if (component is NavMeshAgent)
            {
                parts.Add("destination " + ((NavMeshAgent)component).destination);
            }
        }
        Console.WriteLine(string.Join(", ", parts));
    }

    GameObject Obj(string name, bool active = true)
    {
        // A new object is registered and active, so it is deactivated at once. Otherwise
        // behaviours added during the build would wake before their fields are set.
        GameObject gameObject = new GameObject(name);
        gameObject.SetActive(false);
        if (active)
        {
            // Only objects meant to start active are listed. The others stay inactive until a
            // script activates them.
            starting.Add(gameObject);
        }
        return gameObject;
    }

    /// <summary>Objects named prefix1 to prefixN.</summary>
    GameObject[] Objs(string prefix, int count, bool active = true, string suffix = "")
    {
        GameObject[] made = new GameObject[count];
        for (int i = 0; i < count; i++)
        {
            // Numbers start at 1 and the suffix follows the number. For example, Objs("Truck", 3,
            // false, "HeadLight") gives Truck1HeadLight, Truck2HeadLight and Truck3HeadLight.
            made[i] = Obj(prefix + (i + 1) + suffix, active);
        }
        return made;
    }

    static Transform[] Transforms(GameObject[] gameObjects)
    {
        // Keeps the order of the objects, so index i of the result belongs to gameObjects[i].
        return Array.ConvertAll(gameObjects, gameObject => gameObject.transform);
    }

    void SoundAndAds()
    {
        // Blank clips with names, so Show can report which clip a source holds.
        SoundManager sound = Obj("SoundManager").AddComponent<SoundManager>();
        sound.button = new AudioClip { name = "button" };
        sound.MainMenu = new AudioClip { name = "MainMenu" };
        sound.LevelComplete = new AudioClip { name = "LevelComplete" };
        sound.LevelFail = new AudioClip { name = "LevelFail" };
        sound.HornSound = new AudioClip { name = "HornSound" };
        sound.CrashSound = new AudioClip { name = "CrashSound" };
        sound.soundSource = Obj("SoundSource").AddComponent<AudioSource>();
        sound.musicSource = Obj("MusicSource").AddComponent<AudioSource>();
        Obj("Ads").AddComponent<AdsSDKManager>();
    }

    void LevelSelection()
    {
        SoundAndAds();
        levelSelectionScript levels = Obj("LevelSelection").AddComponent<levelSelectionScript>();
        // Ten objects in each array, named ForestLock1 to ForestLock10 and so on.
        levels.forestLevels = Objs("ForestLock", 10);
        levels.forestSelectedLevel = Objs("ForestSelected", 10);
        levels.desertLevels = Objs("DesertLock", 10);
        levels.desertSelectedLevel = Objs("DesertSelected", 10);
        levels.desert = Obj("Desert");
        levels.desert.AddComponent<Button>();
        levels.forest = Obj("Forest");
        levels.desertLevel = Obj("DesertLevels");
        levels.forestLevel = Obj("ForestLevels");
        levels.ModeSelection = Obj("ModeSelection");
        levels.RescueModeLock = Obj("RescueModeLock");
        levels.unlockAllButton = Obj("UnlockAll");
        levels.Loading = Obj("Loading");
    }

    void TruckSelection()
    {
        SoundAndAds();
        truckSelection selection = Obj("TruckSelection").AddComponent<truckSelection>();
        // The arrays below line up by index with the three trucks. Truck1 costs 0 and Truck3 costs
        // 5000, and lockStatus starts all false.
        selection.trucks = Objs("Truck", 3);
        selection.speed = new[] { 0.5f, 0.7f, 0.9f };
        selection.brake = new[] { 0.6f, 0.7f, 0.8f };
        selection.acceleration = new[] { 0.4f, 0.6f, 0.9f };
        selection.stability = new[] { 0.8f, 0.7f, 0.6f };
        selection.cost = new[] { 0, 2000, 5000 };
        selection.lockStatus = new bool[3];
        selection.speedBar = Obj("SpeedBar").AddComponent<Image>();
        selection.brakeBar = Obj("BrakeBar").AddComponent<Image>();
        selection.AccelerationBar = Obj("AccelerationBar").AddComponent<Image>();
        selection.stabilityBar = Obj("StabilityBar").AddComponent<Image>();
        selection.Loading = Obj("Loading");
        selection.CashText = Obj("CashText").AddComponent<Text>();
        selection.BuyDialogue = Obj("BuyDialogue");
        selection.BuyButton = Obj("BuyButton");
        selection.PlayButton = Obj("PlayButton");
        selection.CostText = Obj("CostText").AddComponent<Text>();
    }

    void GamePlay()
    {
        SoundAndAds();
        // Trucks are tagged Bus and get a Rigidbody and a BoxCollider, so they can be the entering
        // object of an enter or exit command.
        GameObject[] trucks = Objs("Truck", 3);
        foreach (GameObject truck in trucks)
        {
            truck.tag = "Bus";
            truck.AddComponent<Rigidbody>();
            truck.AddComponent<BoxCollider>();
        }
        gamePlay game = Obj("GamePlay").AddComponent<gamePlay>();
        game.trucks = trucks;
        // Dialogues made with false stay inactive when the scene starts.
        game.PuaseDailogue = Obj("Pause", false);
        game.GamePlayControls = Obj("Controls");
        game.Levelfail = Obj("LevelFail", false);
        game.objectiveDialogue = Obj("Objective", false);
        game.mainCamera = Obj("MainCamera");
        game.mainCamera.AddComponent<AudioListener>();
        game.watchVideo = Obj("WatchVideo", false);
        game.timeBarText = Obj("TimeText").AddComponent<Text>();
        game.objectiveText = Obj("ObjectiveText").AddComponent<Text>();
        // Each level gets 30 seconds more than the one before: index 0 gets 120 and index 9 gets
        // 390.
        game.levelTimings = new float[10];
        for (int i = 0; i < 10; i++)
        {
            game.levelTimings[i] = 120 + 30 * i;
        }
        // Start points begin active, while the level objects they belong to begin inactive.
        game.BeginerStartPoints = Objs("StoryStart", 10);
        game.BeginerLevels = Objs("StoryLevel", 10, false);
        game.ExperinceStartPoints = Objs("RescueStart", 10);
        game.ExperinceLevels = Objs("RescueLevel", 10, false);
        GameObject surpriseSpawn = Obj("SurpriseSpawn");
        surpriseSpawn.transform.position = new Vector3(0, 0, -300);
        surpriseSpawn.transform.eulerAngles = new Vector3(0, 180, 0);
        GameObject complete = Obj("LevelComplete", false);
        GameObject surprise = Obj("SurpriseLevel", false);
        GameObject rain = Obj("Rain", false);
        GameObject snow = Obj("Snow", false);
        GameObject sun = Obj("DirectionalLight");
        sun.AddComponent<Light>();
        Material day = new Material { name = "DaySkybox" };
        Material night = new Material { name = "NightSkybox" };
        Material rainy = new Material { name = "RainSkybox" };
        // Indices 0 to 9 build the story levels and 10 to 19 the rescue levels, with i % 10
        // picking the slot. For i = 12 the object is RescueLevel3, whose start is at (300, 0,
        // 500).
        for (int i = 0; i < 20; i++)
        {
            bool story = i < 10;
            GameObject start = (story ? game.BeginerStartPoints : game.ExperinceStartPoints)[i % 10];
            start.transform.position = new Vector3(100 * (i % 10 + 1), 0, story ? 0 : 500);
            GameObject level = (story ? game.BeginerLevels : game.ExperinceLevels)[i % 10];
            StopHandlerScript stops = level.AddComponent<StopHandlerScript>();
            // Scene types cycle through the values 0 to 4, so i = 7 gets value 2.
            stops.sceneType = (StopHandlerScript.SceneType)(i % 5);
            // Two inactive stops per level, named like StoryLevel3Stop1 and StoryLevel3Stop2.
            stops.SequenceViseStops = Objs(level.name + "Stop", 2, false);
            stops.SequenceViseTarget = Transforms(stops.SequenceViseStops);
            for (int s = 0; s < 2; s++)
            {
                GameObject stop = stops.SequenceViseStops[s];
                // Stops lie 50 and 100 units forward of the start. StoryStart3 at (300, 0, 0) has
                // stops at (300, 0, 50) and (300, 0, 100).
                stop.transform.position = start.transform.position + Vector3.forward * (50 * (s + 1));
                stop.AddComponent<SpriteRenderer>();
                destinationScript destination = stop.AddComponent<destinationScript>();
                destination.parking = Obj(stop.name + "Gauge", false).AddComponent<Image>();
                destination.cameraObject = Obj(stop.name + "Camera", false);
                destination.ParentObject = level;
                destination.gamePlayScript = game;
                // Only the second stop of each level is marked final.
                destination.isFinalPoint = s == 1;
            }
            stops.ObjectiveString = new[] { level.name + ": drive to the first stop", level.name + ": park at the second stop" };
            stops.trucks = trucks;
            stops.LevelComplete = complete;
            stops.SurpriseLevel = surprise;
            stops.SurpriseSpwnPoint = surpriseSpawn;
            stops.mainCamera = game.mainCamera;
            stops.Controls = game.GamePlayControls;
            stops.Time = game.timeBarText.gameObject;
            stops.objectiveDialogue = game.objectiveDialogue;
            stops.objectiveText = game.objectiveText;
            stops.rain = rain;
            stops.Snow = snow;
            stops.dLight = sun;
            stops.DayskyBox = day;
            stops.NightskyBox = night;
            stops.RainskyBox = rainy;
            // All three spawn entries are the same start transform. newTargetToLookAt shares this
            // same array.
            stops.SpawnPositions = new[] { start.transform, start.transform, start.transform };
            stops.newTargetToLookAt = stops.SpawnPositions;
        }

        Text failText = Obj("FailText").AddComponent<Text>();
        hitObject obstacle = Obj("Obstacle").AddComponent<hitObject>();
        // Sits at (100, 0, 30), on the line between StoryStart1 and its first stop.
        obstacle.transform.position = new Vector3(100, 0, 30);
        obstacle.GamePlayScript = game;
        obstacle.Spark = Obj("Spark", false);
        // The obstacle, soldier and cargo share one fail text.
        obstacle.lvlFail = failText;
        armyPersonRuin soldier = Obj("Soldier").AddComponent<armyPersonRuin>();
        soldier.gamePlayScript = game;
        soldier.gameFailText = failText;
        objectDrop cargo = Obj("Cargo").AddComponent<objectDrop>();
        cargo.gamePlayScript = game;
        cargo.gameFailText = failText;
        GameObject ground = Obj("Ground");
        // Ground is tagged Earth and has a collider, so it can be the entering object of a trigger
        // command.
        ground.tag = "Earth";
        ground.AddComponent<BoxCollider>();

        // Three police slots for the checkpoint, and three policemen tagged Policeman with
        // colliders.
        GameObject[] slots = Objs("PoliceSlot", 3);
        Obj("CheckPoint").AddComponent<CheckInScript>().policemen = slots;
        foreach (GameObject policeman in Objs("Policeman", 3))
        {
            policeman.tag = "Policeman";
            policeman.AddComponent<BoxCollider>();
        }

        switchCamera cameraTrigger = Obj("CameraTrigger").AddComponent<switchCamera>();
        cameraTrigger.changeCameraButton = Obj("CameraButton", false);
        // The camera button starts inactive, with its Animator disabled.
        cameraTrigger.changeCameraButton.AddComponent<Animator>().enabled = false;
        cameraTrigger.otherSideCollider = Obj("OtherSideCollider");
        cameraTrigger.otherSideCollider.AddComponent<BoxCollider>();

        LightsManager lights = Obj("Lights").AddComponent<LightsManager>();
        // One inactive headlight and two indicators per truck, named Truck1HeadLight,
        // Truck1LeftIndicator and so on.
        lights.headLights = Objs("Truck", 3, false, "HeadLight");
        lights.leftIndicators = Objs("Truck", 3, false, "LeftIndicator");
        lights.rightIndicators = Objs("Truck", 3, false, "RightIndicator");
        lights.leftIndicatorOnUI = Obj("LeftIndicatorOn");
        lights.leftIndicatorOffUI = Obj("LeftIndicatorOff");
        lights.rightIndicatorOnUI = Obj("RightIndicatorOn");
        lights.rightIndicatorOffUI = Obj("RightIndicatorOff");
        lights.headLightOnUI = Obj("HeadLightOn");
        lights.headLightOffUI = Obj("HeadLightOff");

        GameObject[] waypoints = Objs("Waypoint", 2);
        for (int i = 0; i < 2; i++)
        {
            // Waypoint1 is at (-100, 0, 100) and Waypoint2 at (-100, 0, -100). Each one's
            // nextPoint is the other.
            waypoints[i].transform.position = new Vector3(-100, 0, 100 - 200 * i);
            waypoints[i].AddComponent<BoxCollider>();
            waypoints[i].AddComponent<NextDestination>().nextPoint = waypoints[1 - i];
            waypoints[i].AddComponent<setXAxisForNavMesh>();
        }
        GameObject car = Obj("Car");
        car.tag = "Traffic";
        // The car starts midway between the two waypoints and heads for Waypoint1. Its 10-degree Z
        // tilt is set here.
        car.transform.position = new Vector3(-100, 0, 0);
        car.transform.eulerAngles = new Vector3(0, 270, 10);
        car.AddComponent<BoxCollider>();
        car.AddComponent<NavMeshAgent>();
        car.AddComponent<DestinationForNavmesh>().destinationPoint = waypoints[0];
        car.AddComponent<setZaxisRotaion>();
        GameObject splineCar = Obj("SplineCar");
        splineCar.transform.position = new Vector3(100, 0, 100);
        splineCar.AddComponent<splineMove>();
        splineCar.AddComponent<trafficHandler>().trucks = trucks;

        GameObject[] props = Objs("Prop", 3);
        Obj("Props").AddComponent<ProbsHandlerScript>().allProbs = props;
        Obj("LevelSixSign").AddComponent<FromLevelSix>();
        Obj("Rotator").AddComponent<rotate>();
        RotateAroundScript orbiter = Obj("Orbiter").AddComponent<RotateAroundScript>();
        // The orbiter starts 10 units along X from OrbitCentre, which stays at the origin.
        orbiter.transform.position = new Vector3(10, 0, 0);
        orbiter.target = Obj("OrbitCentre").transform;
        Obj("Wheel").AddComponent<RotateWheel>();
        MoveTowardsTarget follower = Obj("Follower").AddComponent<MoveTowardsTarget>();
        follower.transform.position = new Vector3(100, 0, -50);
        // The follower starts at (100, 0, -50) and targets the three trucks' transforms in order.
        follower.standing = true;
        follower.allTargets = Transforms(trucks);
        Obj("Stick").AddComponent<StickAnimHandler>();
        // RateUs starts active, so Load's activation runs its OnEnable and subscribes to the rate
        // hook. RateDialogue stays inactive until that hook fires.
        Obj("RateUs").AddComponent<RateUsScript>().rateDailogue = Obj("RateDialogue", false);
    }
}
