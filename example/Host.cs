/*
 * Drives the game's scenes from the command line, one step per pair of arguments, and prints what
 * each scene shows. Main reads the pairs and calls Menu, Map or Arena, each of which calls Load,
 * builds and wires the objects the scene needs, and then advances frames through Engine.Frame or
 * Run. Begin must run first: it creates the settings object and the sceneLoaded handler. The two
 * static flags let Load ignore its own scene loads, so that Run and Map can stop when a script
 * loads a scene.
 */
using System;
using System.Globalization;
using System.IO;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Plays the host's part: builds each scene's objects as the scene would hold them, runs frames at
/// 60 a second and prints what the game shows. Steps: menu "TEXT", map "KEYS", arena SECONDS.
/// </summary>
public static class Host
{
    /// <summary>
    /// Run turns seconds into frames at this rate, so 2 seconds is 120 frames.
    /// </summary>
    const float FrameTime = 1f / 60;

    // set while the host loads a scene itself, and when the game has loaded one
    static bool hostLoading, gameLoaded;

    public static int Main(string[] args)
    {
        Begin();
        for (int i = 0; i < args.Length; i += 2)
        {
            // With an odd number of arguments the last step gets null, which falls through to the
            // usage message.
            string arg = i + 1 < args.Length ? args[i + 1] : null;
            if (args[i] == "menu" && arg != null)
                Menu(arg);
            else if (args[i] == "map" && arg != null)
                Map(arg);
            else if (args[i] == "arena" && float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
                Arena(seconds);
            else
            {
                // Any steps before the bad pair have already run and printed their output.
                Console.Error.WriteLine("usage: STEP ARG [STEP ARG ...], steps: menu \"TEXT\", map \"KEYS\", arena SECONDS");
                return 1;
            }
        }
        return 0;
    }

    /// <summary>
    /// Makes the settings object once, as the first scene would; it is kept across scene loads.
    /// </summary>
    public static void Begin()
    {
        // A second call would otherwise add another settings object and another handler.
        if (SettingsScript.Instance != null)
            return;
        new GameObject("Settings").AddComponent<SettingsScript>();
        // Load holds hostLoading true while its own load is applied, so only loads started by game
        // scripts set gameLoaded.
        SceneManager.sceneLoaded += (scene, mode) =>
        {
            if (hostLoading)
                return;
            gameLoaded = true;
            Console.WriteLine("scene: " + scene.name);
        };
    }

    /// <summary>
    /// The menu with its console: TEXT is typed and submitted, then the preset text is printed
    /// and returned.
    /// </summary>
    public static string Menu(string text)
    {
        Load("menu");
        GameObject mainMenu = new GameObject("MainMenu");
        MainMenuScript menu = mainMenu.AddComponent<MainMenuScript>();
        menu.presetText = Child(mainMenu, new GameObject("PresetText")).AddComponent<TextMeshProUGUI>();

        GameObject console = new GameObject("Console");
        // The input field and its Text child both hold TEXT, so the terminal sees the typed text
        // wherever it reads it.
        console.AddComponent<TMP_InputField>().text = text;
        GameObject typed = Child(console, new GameObject("Text"));
        typed.AddComponent<TextMeshProUGUI>().text = text;
        menuInputTerminalController terminal = console.AddComponent<menuInputTerminalController>();
        terminal.terminalInputField = typed;
        terminal.MainMenu = mainMenu;
        // AddComponent calls Awake for objects in the scene, but Start runs only in a frame, so
        // one frame passes before submitting.
        Engine.Frame(FrameTime);

        terminal.submitTerminal();
        Console.WriteLine(menu.presetText.text);
        return menu.presetText.text;
    }

    /// <summary>
    /// The level map: prints the map points, then holds each key for a frame and prints what is
    /// shown once the camera has moved.
    /// </summary>
    public static void Map(string keys)
    {
        Load("map");
        GameObject camera = new GameObject("Main Camera");
        camera.AddComponent<Camera>();

        dataManager data = new GameObject("DataManager").AddComponent<dataManager>();
        // The file is read from a data folder next to the executable; File.ReadAllText throws if
        // it is missing.
        data.levelsJSON = new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data", "levels.json")));

        GameObject point = GameObject.CreatePrimitive(PrimitiveType.Sphere);
        point.name = "MapPoint";
        // Removing the point from the scene keeps it from running, and the components added
        // afterwards get no Awake; the map gets copies through Instantiate, whose fields are
        // remapped to the copy.
        Engine.Prefab(point);
        mapPointScript pointScript = point.AddComponent<mapPointScript>();
        pointScript.levelMaterial = new Material(Shader.Find("Standard")) { name = "level" };
        pointScript.pointMaterial = new Material(Shader.Find("Standard")) { name = "point" };

        GameObject info = new GameObject("InfoScreen");
        levelSelectInfoScreen screen = info.AddComponent<levelSelectInfoScreen>();
        screen.playerObj = camera;
        screen.dataManager = data;

        levelSelectScript map = camera.AddComponent<levelSelectScript>();
        map.dataManager = data;
        map.mapPoint = point;
        map.infoScreen = info;
        map.levelLoader = new GameObject("LevelLoader");
        map.levelLoader.AddComponent<LevelLoader>();
        map.textLevelTitle = new GameObject("Title").AddComponent<TextMeshPro>();
        map.textLevelDescrip = new GameObject("Description").AddComponent<TextMeshPro>();

        // 120 frames let Start build the map and the camera settle.
        Run(2);
        // Only objects in the scene are found, so the template point is skipped and only its
        // copies are printed.
        foreach (mapPointScript shown in UnityEngine.Object.FindObjectsOfType<mapPointScript>())
            Console.WriteLine("point {0} at {1}: {2}", shown.index, shown.transform.position, shown.GetComponent<MeshRenderer>().sharedMaterial.name);
        foreach (string key in keys.Split(' ', StringSplitOptions.RemoveEmptyEntries))
        {
            // Parsing ignores case but throws for any name outside KeyCode, which has only Space,
            // A, D, S and W.
            Engine.Keys.Add((KeyCode)Enum.Parse(typeof(KeyCode), key, true));
            Engine.Frame(FrameTime);
            // Each key is held for exactly one frame.
            Engine.Keys.Clear();
            // A load during the key's frame ends the step at once; otherwise two seconds run, and
            // a load during them also ends it.
            if (gameLoaded || Run(2))
                return;
            Console.WriteLine("{0}: {1} - {2}; panel at {3}", key, map.textLevelTitle.text, map.textLevelDescrip.text, info.transform.position);
        }
    }

    /// <summary>
    /// The game scene "sss": the player, the hazards and the score area, printed once a second.
    /// </summary>
    public static void Arena(float seconds)
    {
        Load("sss");
        GameObject player = new GameObject("Player");
        player.transform.position = new Vector3(0, 0.5f, 0);
        player.AddComponent<PlayerController>();
        player.AddComponent<SphereCollider>();

        GameObject crusher = new GameObject("Crusher");
        // Children added after this are copied too, and topCube and the other part fields point
        // into each copy.
        Engine.Prefab(crusher);
        crusherScript crusherParts = crusher.AddComponent<crusherScript>();
        crusherParts.topCube = Child(crusher, GameObject.CreatePrimitive(PrimitiveType.Cube));
        crusherParts.bottomCube = Child(crusher, GameObject.CreatePrimitive(PrimitiveType.Cube));
        crusherParts.topLasers = Child(crusher, new GameObject("TopLasers"));
        crusherParts.bottomLasers = Child(crusher, new GameObject("BottomLasers"));
        new GameObject("CrusherSpawner").AddComponent<crusherSpawnerController>().crusher = crusher;

        Material wallMaterial = new Material(Shader.Find("Standard")) { name = "wall" };
        // Four walls, modes 0 to 3, share one material.
        for (int mode = 0; mode < 4; mode++)
        {
            holeObstacleScript wall = new GameObject("Wall" + mode).AddComponent<holeObstacleScript>();
            wall.mode = mode;
            wall.obstacleMaterial = wallMaterial;
        }

        GameObject bomb = GameObject.CreatePrimitive(PrimitiveType.Sphere);
        bomb.name = "GrowBomb";
        bomb.transform.position = new Vector3(4, 1, 0);
        bomb.AddComponent<growBombScript>();

        GameObject scoreArea = GameObject.CreatePrimitive(PrimitiveType.Plane);
        scoreArea.name = "ScoreArea";
        // As a trigger, the plane takes part in the overlap checks, where it counts as 10 units
        // across and flat.
        scoreArea.AddComponent<MeshCollider>().isTrigger = true;
        scoreArea.AddComponent<scoreAreaScript>();

        GameObject projectile = GameObject.CreatePrimitive(PrimitiveType.Sphere);
        projectile.name = "Projectile";
        // The Rigidbody moves it by its velocity each frame, starting from the player.
        projectile.transform.position = player.transform.position;
        projectile.AddComponent<Rigidbody>();
        projectile.AddComponent<playerProjectileScript>();

        Run(seconds, second =>
        {
            Console.WriteLine("-- {0} s", second);
            foreach (GameObject root in SceneManager.GetActiveScene().GetRootGameObjects())
                Print(root.transform, "");
        });
    }

    /// <summary>
    /// Runs frames for that many seconds, calling everySecond after each whole second; stops and
    /// answers true when the game loads a scene.
    /// </summary>
    public static bool Run(float seconds, Action<int> everySecond = null)
    {
        // 2.5 seconds rounds to 150 frames, with callbacks after frames 60 and 120 for seconds 1
        // and 2 but none for the last half second; 0 seconds runs no frames and returns false.
        for (int frame = 1; frame <= Math.Round(seconds * 60); frame++)
        {
            Engine.Frame(FrameTime);
            if (gameLoaded)
                return true;
            if (frame % 60 == 0)
                everySecond?.Invoke(frame / 60);
        }
        return false;
    }

    static void Load(string scene)
    {
        hostLoading = true;
        SceneManager.LoadScene(scene);
        // A zero-length frame applies the load without moving time forward.
        Engine.Frame(0);
        hostLoading = false;
        // Resetting the flag and the keys keeps a previous step's load or held keys out of the new
        // scene.
        gameLoaded = false;
        Engine.Keys.Clear();
    }

    static GameObject Child(GameObject parent, GameObject child)
    {
        child.transform.parent = parent.transform;
        return child;
    }

    static void Print(Transform transform, string indent)
    {
        // Each object prints its name, world position and local scale, with children indented two
        // spaces per level.
        Console.WriteLine("{0}{1} {2} {3}", indent, transform.name, transform.position, transform.localScale);
        for (int i = 0; i < transform.childCount; i++)
            Print(transform.GetChild(i), indent + "  ");
    }
}
