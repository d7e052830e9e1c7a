// The start: the host's part of the Unity engine for the game's scripts, and no more. It builds
// the five scenes that the scripts load (in Unity, scene files do that) and plays them from typed
// input, one line a step. Missing art (images, sounds, meshes) is a blank placeholder: an object
// of that name with the component.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>--take-things: the older player kit in place of FixTakeScript.</summary>
    static bool takeThings;

    public static void Main(string[] args)
    {
        // Invariant culture makes float.Parse of typed numbers and the printed vectors use a dot
        // as the decimal point on any machine, so scripts written with "0.5" read the same
        // everywhere.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // The flag may stand anywhere among the arguments, as may the scene name.
        takeThings = args.Contains("--take-things");
        SceneManager.buildSettings["Startmenu"] = Startmenu;
        SceneManager.buildSettings["StoryScene"] = StoryScene;
        SceneManager.buildSettings["LoadingScreen"] = LoadingScreen;
        SceneManager.buildSettings["final_level_plsdonttouch"] = Level;
        SceneManager.buildSettings["credits"] = Credits;
        // The first argument not starting with "--" names the starting scene, e.g. "credits
        // --take-things" starts in the credits with the older kit; an unknown name only prints
        // that it is not in the build settings.
        SceneManager.LoadScene(args.FirstOrDefault(a => !a.StartsWith("--")) ?? "Startmenu");
        // LoadScene only marks the scene, and this first frame builds it at its end, so its
        // objects exist before the first input line; their Start methods run at the beginning of
        // the next frame.
        Engine.Frame();
        // Stops at end of input or once Application.Quit has set Engine.quit, even in the middle
        // of a script.
        for (string line; !Engine.quit && (line = Console.ReadLine()) != null;)
        {
            // Only reading errors are caught: a bad number (FormatException), an unknown key name
            // from Enum.Parse (ArgumentException) or a missing word (IndexOutOfRangeException);
            // any other exception leaves Main.
            try { Step(line.Trim()); }
            catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
            {
                Console.WriteLine($"can't read: {line}");
            }
        }
        // Prints the counts of repeated log lines still waiting, so the last run of a message is
        // not lost at exit.
        Engine.Flush();
    }

    static void Step(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Blank lines and lines starting with "#" are skipped, so input scripts can carry notes.
        if (words.Length == 0 || line.StartsWith("#")) return;
        // Everything after the first word, with single spaces, so labels with spaces work: "click
        // Main menu" clicks "Main menu".
        var rest = string.Join(" ", words.Skip(1));
        // Reads an optional frame count at word index at, defaulting to 1: "D 48" holds D for 48
        // frames, "mouse 5 0 10" moves for 10 frames.
        int Frames(int at) => words.Length > at ? int.Parse(words[at]) : 1;
        switch (words[0])
        {
            case "mouse":
                // mouse dx dy [frames]: the same delta is given every frame and no key is held.
                Run(Frames(3), null, new Vector2(float.Parse(words[1]), float.Parse(words[2])));
                break;
            case "click":
                // Engine.Click runs a frame either way; the message only tells that no GUI button
                // or reachable control had that name.
                if (!Engine.Click(rest)) Console.WriteLine($"nothing called {rest} can be clicked");
                break;
            case "slide":
                // Control finds only a slider that is active, enabled, interactable and under no
                // disabled canvas, so a slider on a hidden panel is reported as missing.
                if (Engine.Control(words[1]) is Slider slider)
                {
                    // One frame then runs so that scripts reading the slider in their updates see
                    // the new value.
                    slider.value = float.Parse(words[2]);
                    Engine.Frame();
                }
                else Console.WriteLine($"no slider called {words[1]} can be moved");
                break;
            case "wait":
                // Frames at 60 per second: "wait 1.5" runs 90 frames with no keys held; a wait
                // shorter than half a frame rounds to none.
                Run((int)Math.Round(float.Parse(rest) * 60), null, default);
                break;
            case "show":
                Show(rest);
                break;
            default:
                // Keys joined with "+" are held together, "W+D 30" for 30 frames. A name must
                // start with a letter, so "5" is reported as unreadable instead of being taken by
                // Enum.Parse as a numeric key; "W+" leaves an empty name whose key[0] throws, and
                // lowercase "w" fails the case-sensitive parse.
                var keys = words[0].Split('+').Select(key => char.IsLetter(key[0]) ? Enum.Parse<KeyCode>(key) : throw new FormatException()).ToList();
                Run(Frames(1), keys, default);
                break;
        }
    }

    static void Run(int frames, List<KeyCode> keys, Vector2 mouse)
    {
        // Stops early if a frame quits the application.
        for (int i = 0; i < frames && !Engine.quit; i++) Engine.Frame(keys, mouse);
    }

    /// <summary>As the Inspector shows it: active, local position and rotation, and the public fields of each component.</summary>
    static void Show(string name)
    {
        // Flushing first prints pending repeat counts ahead of the object dump, keeping output in
        // order.
        Engine.Flush();
        // Every object of that name is shown: in the level, "show Key" prints four blocks, one per
        // phase group, with only the active one's key active.
        var found = Engine.objects.Where(o => o.name == name).ToList();
        if (found.Count == 0) Console.WriteLine($"no object called {name}");
        foreach (var shown in found)
        {
            Console.WriteLine($"{name}: active {shown.activeInHierarchy}, position {shown.transform.localPosition}, rotation {shown.transform.localRotation.eulerAngles}");
            foreach (var component in shown.components.Skip(1))
            {
                var type = component.GetType();
                var fields = type.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)
                    .Select(f => (f.Name, f.FieldType, value: f.GetValue(component)));
                var properties = type.GetProperties().Where(p => p.CanWrite && p.DeclaringType != typeof(Component))
                    .Select(p => (p.Name, p.PropertyType, value: p.GetValue(component)));
                // Members whose type lies in UnityEngine.Events, such as onClick, are left out.
                var values = fields.Concat(properties).Where(m => m.Item2.Namespace != "UnityEngine.Events").Select(m => $"{m.Name}={Text(m.value)}");
                Console.WriteLine($"  {type.Name}: {string.Join(", ", values)}");
            }
        }
    }

    /// <summary>
    /// The string case must come before IEnumerable, as a string is enumerable; collections print
    /// recursively, so screenWidths shows as [1280, 1600, 1920].
    /// </summary>
    static string Text(object value) => value switch
    {
        null => "null",
        string text => $"\"{text}\"",
        GameObject o => o.name,
        Component component => component.name,
        System.Collections.IEnumerable items => $"[{string.Join(", ", items.Cast<object>().Select(Text))}]",
        _ => value.ToString(),
    };

    static GameObject Make(string name, GameObject parent = null, Vector3 at = default, Vector3? scale = null, string tag = "Untagged")
    {
        var made = new GameObject(name) { tag = tag };
        // With no parent the object sits at the root; at and scale are then taken as local to that
        // parent.
        made.transform.parent = parent?.transform;
        made.transform.localPosition = at;
        made.transform.localScale = scale ?? Vector3.one;
        return made;
    }

    static GameObject MakeCanvas(string name)
    {
        var canvas = Make(name);
        canvas.AddComponent<Canvas>();
        return canvas;
    }

    static Button AddButton(GameObject canvas, string name, Action onClick)
    {
        var button = Make(name, canvas).AddComponent<Button>();
        button.onClick.AddListener(onClick);
        return button;
    }

    static Toggle AddToggle(GameObject canvas, string name, Action<bool> onValueChanged)
    {
        var toggle = Make(name, canvas).AddComponent<Toggle>();
        toggle.onValueChanged.AddListener(onValueChanged);
        return toggle;
    }

    /// <summary>The music, playing from the start.</summary>
    static GameObject GameManager()
    {
        // Every scene that calls this gets its own music object, printing "GameManager plays" when
        // built.
        var manager = Make("GameManager");
        var music = manager.AddComponent<AudioSource>();
        music.loop = true;
        music.Play();
        return manager;
    }

    /// <summary>The options, hidden at first; the start menu's go Back to it, the level's Back2 to the pause menu.</summary>
    static GameObject OptionsCanvas(string back)
    {
        var canvas = MakeCanvas("Options canvas");
        var options = canvas.AddComponent<OptionsScript>();
        options.options = canvas.GetComponent<Canvas>();
        options.screenWidths = new[] { 1280, 1600, 1920 };
        // Each toggle is named by its width and passes its index: the toggle "1600" calls
        // SetScreenResolution(1). The on argument is ignored, so switching it off calls the same.
        options.resolutionToggles = options.screenWidths.Select((width, i) => AddToggle(canvas, width.ToString(), on => options.SetScreenResolution(i))).ToArray();
        options.fullscreenToggle = AddToggle(canvas, "Fullscreen", options.SetFullscreen);
        AddButton(canvas, "Low", options.Low);
        AddButton(canvas, "Medium", options.Medium);
        AddButton(canvas, "High", options.High);
        options.volume = Make("Volume", canvas).AddComponent<Slider>();
        // "Back" wires Back; any other label wires Back2.
        AddButton(canvas, back, back == "Back" ? options.Back : options.Back2);
        // Hidden only after its controls are added, so none of them can be clicked until something
        // activates the canvas.
        canvas.SetActive(false);
        return canvas;
    }

    static void Startmenu()
    {
        GameManager();
        var menu = MakeCanvas("Menu");
        var quitMenu = MakeCanvas("Quit menu");
        var script = menu.AddComponent<MenuScript>();
        script.quitMenu = quitMenu.GetComponent<Canvas>();
        script.startText = AddButton(menu, "Start", script.StartLevel);
        AddButton(menu, "Skip", script.SkipLevel);
        AddButton(menu, "Credits", script.Options);
        script.exitText = AddButton(menu, "Exit", script.ExitPress);
        AddButton(quitMenu, "Yes", script.ExitGame);
        AddButton(quitMenu, "No", script.NoPress);
        var options = OptionsCanvas("Back");
        // Options opens through a lambda that only activates the canvas, not through MenuScript.
        AddButton(menu, "Options", () => options.SetActive(true));
    }

    static void StoryScene()
    {
        var canvas = MakeCanvas("Canvas");
        var story = Make("Story", canvas);
        story.AddComponent<Text>().text = "You wake up in a locked room. Find the way out.";
        story.AddComponent<AutoWrite>();
        var black = Make("Black", canvas);
        var image = black.AddComponent<Image>();
        // Opaque black, handed to FadeInScript as its image.
        image.color = new Color(0, 0, 0, 1);
        black.AddComponent<FadeInScript>().img = image;
        Make("AutoStart").AddComponent<AutoStart>().endtimer = 9;
    }

    static void LoadingScreen()
    {
        var panel = Make("Loading panel", MakeCanvas("Canvas"));
        // While the panel is inactive its slider cannot be moved by "slide"; LoadingScreenScript
        // gets both panel and slider.
        panel.SetActive(false);
        var loading = Make("LoadingScreen").AddComponent<LoadingScreenScript>();
        loading.loadingScreen = panel;
        loading.slider = Make("Slider", panel).AddComponent<Slider>();
    }

    static void Credits()
    {
        var canvas = MakeCanvas("Canvas");
        var credits = Make("Credits", canvas);
        credits.AddComponent<Text>().text = "Thank you for playing!";
        credits.AddComponent<AutoWrite>();
        // Here MenuScript serves only the Main menu button, so it is off: its Start needs the start
        // menu's quit canvas and buttons.
        var menu = canvas.AddComponent<MenuScript>();
        menu.enabled = false;
        AddButton(canvas, "Main menu", menu.MainMenu);
    }

    /// <summary>An object of a station, at the camera's height and 1.2 ahead of the walking line
    /// z = 0; one that can be taken rests on a table.</summary>
    static GameObject Station(string name, string tag, float x, GameObject group = null, bool body = false)
    {
        var station = Make(name, group, new Vector3(x, 1.7f, 1.2f), new Vector3(0.2f, 0.2f, 0.2f), tag);
        if (!body)
            station.AddComponent<BoxCollider>();
        else
        {
            station.AddComponent<CapsuleCollider>();
            station.AddComponent<Rigidbody>();
        }
        return station;
    }

    /// <summary>The player starts at x 0 facing +z; a station stands every 2 units along x, and D for
    /// 48 frames walks from one to the next.</summary>
    static void Level()
    {
        // Centred at x 10 with scale 40, the floor spans x -10 to 30, under every station and the
        // end trigger at x 19; Boden is a thin trigger above it, tagged for the scripts.
        Make("Floor", null, new Vector3(10, -0.5f, 0), new Vector3(40, 1, 20)).AddComponent<BoxCollider>();
        Make("Boden", null, new Vector3(10, 0.1f, 0), new Vector3(40, 0.2f, 20), "Boden").AddComponent<BoxCollider>().isTrigger = true;
        var player = Make("Player", null, new Vector3(0, 1, 0), new Vector3(0.6f, 2, 0.6f), "Player");
        player.AddComponent<BoxCollider>();
        player.AddComponent<Rigidbody>();
        player.AddComponent<AudioSource>();
        player.AddComponent<CharacterWalk>();
        var camera = Make("Camera", player, new Vector3(0, 0.7f, 0));
        // KameraScript gets the player body; hand and spec hang off the camera below, so they
        // follow its turning.
        camera.AddComponent<KameraScript>().characterBody = player;
        var hand = Make("Hand", camera, new Vector3(0, -0.2f, 0.6f)).transform;
        var spec = Make("Spec", camera, new Vector3(0, 0, 0.5f)).transform;
        var picture = Make("Description image", MakeCanvas("HUD"));
        picture.AddComponent<Image>();
        // The description picture starts hidden; DescriptionScript and, in the newer kit,
        // FixTakeScript share this one Image.
        picture.SetActive(false);
        var options = OptionsCanvas("Back2");

        var manager = GameManager();
        var phases = manager.AddComponent<PhaseScript>();
        manager.AddComponent<Skippy>();
        // Each group is named after its field; phase zero's and those to be deleted start shown.
        foreach (var field in typeof(PhaseScript).GetFields().Where(f => f.FieldType == typeof(GameObject)))
        {
            var group = Make(field.Name);
            group.SetActive(field.Name.Contains("Zero") || field.Name.EndsWith("_del"));
            field.SetValue(phases, group);
        }

        // Tables stand under the stations at x 0, 2 and 4. A table's top at 0.8 + 1.6 / 2 = 1.6
        // meets the bottom of a station of size 0.2 centred at 1.7.
        foreach (var x in new[] { 0f, 2, 4 })
            Make("Table", null, new Vector3(x, 0.8f, 1.2f), new Vector3(0.3f, 1.6f, 0.3f)).AddComponent<BoxCollider>();
        // The cup has a capsule collider and a Rigidbody, so it can fall; FloorHitScript and its
        // AudioSource go with it.
        var cup = Station("Cup", "PickAble", 0, null, true);
        cup.AddComponent<AudioSource>();
        cup.AddComponent<FloorHitScript>();
        // Each phase's key waits at the same place in that phase's group.
        var keys = new[] { phases.just_phaseZero_objects, phases.just_phaseOne_objects, phases.just_phaseTwo_objects, phases.just_phaseThree_objects }
            .Select(group => Station("Key", "PickAble", 2, group, true)).ToList();
        keys.ForEach(key => key.AddComponent<Halo>());
        keys.ForEach(key => key.AddComponent<GlowScript>());
        Station("Statue", "Inspect", 4, null, true);
        Station("Radio", "Sound", 6).AddComponent<AudioSource>();
        Station("Painting", "Description", 8).AddComponent<DescriptionScript>().img = picture.GetComponent<Image>();
        // The Lock stands at x 10, five stations from the start, which is "D 240"; only the older
        // kit gives it a KeycodeScript.
        var keypad = Station("Lock", "Lock", 10);
        var zone = Make("KeyTriggerZone", null, new Vector3(12, 1.5f, 1), new Vector3(1.5f, 2, 1.5f));
        zone.AddComponent<BoxCollider>().isTrigger = true;
        zone.AddComponent<KeyTriggerZone>();

        var door = Make("Door", null, new Vector3(16, 1.25f, 0), new Vector3(0.2f, 2.5f, 2));
        door.AddComponent<MeshRenderer>();
        door.AddComponent<BoxCollider>();
        // A second collider on the door, a trigger widened along x, marks an area around it apart
        // from the solid one.
        var nearDoor = door.AddComponent<BoxCollider>();
        nearDoor.isTrigger = true;
        nearDoor.size = new Vector3(10, 1, 1);
        door.AddComponent<AudioSource>();
        door.AddComponent<DoorScript>();
        var end = Make("End", null, new Vector3(19, 1, 0), new Vector3(1, 2, 2));
        end.AddComponent<BoxCollider>().isTrigger = true;
        end.AddComponent<EndScreen>();
        var lamp = Make("Lamp", null, new Vector3(6, 3, 0));
        lamp.AddComponent<Light>();
        lamp.AddComponent<FlickeringScript>();

        // The older kit spreads the work over TakeThingsScript, RotateObjectScript, KeycodeScript
        // and Glass components (glass set only on the keys); the newer FixTakeScript instead gets
        // the description image, the options canvas and the keypad input itself.
        if (takeThings)
        {
            var take = camera.AddComponent<TakeThingsScript>();
            take.hand = hand;
            take.spec = spec;
            camera.AddComponent<RotateObjectScript>();
            keypad.AddComponent<KeycodeScript>().input = "";
            cup.AddComponent<Glass>();
            keys.ForEach(key => key.AddComponent<Glass>().glass = true);
        }
        else
        {
            var take = camera.AddComponent<FixTakeScript>();
            take.hand = hand;
            take.spec = spec;
            take.description = picture.GetComponent<Image>();
            take.options = options.GetComponent<Canvas>();
            take.input = "";
        }
    }
}
