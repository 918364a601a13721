/*
 * Drives the game's scenes from text commands. Each scene builder creates its camera and objects
 * and wires them into the game's behaviour components. Main loads the first scene and reads one
 * command a line from standard input. Each accepted command runs frames through Engine and then
 * prints the screen as one line. The click bindings and the list of objects whose place is printed
 * are static, shared by all scenes and runs, and filled by the scene builders. A scene asked for
 * by LoadLevel is built only at the end of a frame, so Main needs a second frame before that
 * scene's behaviours have run Start.
 */
using UnityEngine;

/// <summary>
/// Does the engine's part: builds each scene's objects, runs the frames and feeds a player's
/// clicks and keys read from standard input, one command a line.
/// </summary>
public static class Program
{
    /// <summary>
    /// Game time added each frame; wait counts in steps of it, so wait 0.05 runs three frames, at t
    /// = 0, 0.02 and 0.04.
    /// </summary>
    const float FrameTime = 0.02f;

    /// <summary>The buttons that Unity would call through a UI binding.</summary>
    static readonly Dictionary<GameObject, Action> clickBindings = new();

    /// <summary>The objects whose position and yaw are printed.</summary>
    static readonly List<GameObject> moving = new();

    /// <summary>
    /// Registers the scenes in build order, so their indices are 0 to 3; LevelSelection builds
    /// nothing but a camera.
    /// </summary>
    static Program()
    {
        Engine.AddScene("MainMenu", MainMenu);
        Engine.AddScene("VehicleSelection", VehicleSelection);
        Engine.AddScene("LevelSelection", () => MainCamera());
        Engine.AddScene("Gameplay", Gameplay);
    }

    public static void Main(string[] args)
    {
        Engine.quit = false;
        // A name that is not registered only logs a line and leaves no level pending, so the first
        // Frame returns false and Main ends without printing a screen.
        Application.LoadLevel(args.Length > 0 ? args[0] : "MainMenu");
        if (!Engine.Frame(FrameTime)) return;
        // The first frame only built the scene at its end; this second frame runs Awake, Start and
        // the first Update of its behaviours before the opening screen is printed.
        Engine.Frame(FrameTime);
        Print();
        string line;
        // The quit flag is checked before each read, so the command that quits still gets its
        // frame and screen, but no later line is read.
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            if (!Command(line.Trim().Split(' ')))
            {
                // An unreadable line runs no frame and prints no screen.
                Console.WriteLine("can't read: " + line);
                continue;
            }
            // This frame lets a scene loaded during the command run Start before it is printed,
            // and lets objects that follow a moved one update.
            Engine.Frame(FrameTime);
            Print();
        }
    }

    /// <summary>Carries out one command; a click or key press lasts one frame.</summary>
    static bool Command(string[] words)
    {
        // The second word names the target by object name, and the first match in the loaded scene
        // wins; it stays null for key or wait, or for an unknown name.
        var target = words.Length > 1 ? Engine.objects.FirstOrDefault(o => o.name == words[1]) : null;
        // Words after the second become numbers, and an unparsable word becomes NaN, which move
        // rejects.
        float[] numbers = words.Skip(2).Select(w => float.TryParse(w, out float n) ? n : float.NaN).ToArray();
        switch (words[0])
        {
            case "click" when words.Length == 2 && target != null:
                // The pointer goes to the target's own position. The ray then hits the nearest
                // active object with an enabled collider within half a unit, so a click on a
                // hidden or collider-off button reaches no binding.
                Input.mousePosition = target.transform.position;
                Input.pressedButton = 0;
                if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out RaycastHit hit)
                    && clickBindings.TryGetValue(hit.collider.gameObject, out Action binding))
                {
                    // A bound button gets its action before the frame, like a UI callback; other
                    // buttons are seen only by behaviours that check mouse button 0 in the frame
                    // below.
                    binding();
                }
                // Frame clears the pressed button and key at its end, so a click lasts exactly
                // this one frame.
                Engine.Frame(FrameTime);
                return true;
            // The key name parses straight into the pressed key, as in "key Escape".
            case "key" when words.Length == 2 && Enum.TryParse(words[1], out Input.pressedKey):
                Engine.Frame(FrameTime);
                return true;
            case "wait" when words.Length == 2 && float.TryParse(words[1], out float seconds):
                // Zero or negative seconds runs no frame.
                for (float t = 0; t < seconds; t += FrameTime) Engine.Frame(FrameTime);
                return true;
            // The form is "move name x y z yaw": six words, so four numbers.
            case "move" when words.Length == 6 && target != null && !numbers.Any(float.IsNaN):
                target.transform.position = new Vector3(numbers[0], numbers[1], numbers[2]);
                // Only the yaw is set, and the move itself runs no frame.
                target.transform.rotation = Quaternion.Euler(0, numbers[3], 0);
                return true;
            // Known commands with the wrong word count, an unknown target or a bad number also
            // land here.
            default:
                return false;
        }
    }

    /// <summary>
    /// One line: the scene's name and its active objects, each with its text, texture, a disabled
    /// collider or TimeController, and the place of the objects that the scene moves.
    /// </summary>
    static void Print()
    {
        // Objects are listed in creation order, so the camera, which every scene builder makes
        // first, leads the list; the tests find screens by that.
        var shown = Engine.objects.Where(o => o.activeInHierarchy).Select(o =>
        {
            string s = o.name;
            if (o.GetComponent<TextMesh>() is { text.Length: > 0 } label) s += " \"" + label.text + "\"";
            // A renderer with no texture shows as empty brackets.
            if (o.renderer != null) s += " [" + o.renderer.materials[0].mainTexture?.name + "]";
            if (o.GetComponent<Collider>() is { enabled: false }) s += " (collider off)";
            if (o.GetComponent<TimeController>() is { enabled: false }) s += " (TimeController off)";
            var p = o.transform.position;
            // Only objects in moving get their place and yaw. Entries left from earlier scenes are
            // no longer in the object list, so they never print.
            if (moving.Contains(o)) s += $" at ({p.x}, {p.y}, {p.z}) yaw {o.transform.rotation.eulerAngles.y}";
            return s;
        });
        Console.WriteLine(Application.loadedLevelName + ": " + string.Join(", ", shown));
    }

    /// <summary>
    /// Places the object at (x, y, 0) under the optional parent. A hidden parent also hides its
    /// children, which the dialog and popups below rely on.
    /// </summary>
    static GameObject Make(string name, float x = 0, float y = 0, GameObject parent = null, bool shown = true)
    {
        var o = new GameObject(name);
        o.transform.position = new Vector3(x, y, 0);
        o.transform.parent = parent?.transform;
        o.SetActive(shown);
        return o;
    }

    static GameObject Button(string name, float x, float y, GameObject parent = null, bool shown = true)
    {
        var o = Make(name, x, y, parent, shown);
        // The collider is what the click raycast hits.
        o.AddComponent<BoxCollider>();
        return o;
    }

    /// <summary>
    /// A label sits at the origin with no collider, so it is never clicked.
    /// </summary>
    static TextMesh Label(string name, GameObject parent = null) => Make(name, parent: parent).AddComponent<TextMesh>();

    static GameObject MainCamera()
    {
        var camera = Make("Main Camera");
        // The tag lets Camera.main find this object for the click ray.
        camera.tag = "MainCamera";
        // At z -10 the ray starts behind every object, since all of them sit at z 0.
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>();
        return camera;
    }

    static void MainMenu()
    {
        MainCamera();
        var menu = Make("menu").AddComponent<mainmenu>();
        menu.play = Button("play", 0, 0);
        menu.fb = Button("feedback", -200, -100);
        menu.moreapps = Button("top-apps", 0, -100);
        menu.PrivacyPolicy = Button("PrivacyPolicy", 200, -100);
        menu.exit = Button("exit", 200, 100);
        // yes and no are children of the hidden dialog, so they stay out of screens and clicks
        // until the dialog is shown.
        menu.dialogexit = Make("dialogexit", shown: false);
        menu.yes = Button("yes", -50, -50, menu.dialogexit);
        menu.no = Button("no", 50, -50, menu.dialogexit);
    }

    static void VehicleSelection()
    {
        MainCamera();
        var selection = Make("selection").AddComponent<horseSelection>();
        selection.left = Button("left", -300, 0);
        selection.right = Button("right", 300, 0);
        selection.next = Button("next", 300, -200);
        selection.back = Button("back", -300, -200);
        // The buy buttons start hidden; once shown, clicking them calls their purchase methods
        // through the bindings below.
        selection.buy4 = Button("buy4", -100, -200, shown: false);
        selection.buy5 = Button("buy5", 0, -200, shown: false);
        selection.buy6 = Button("buy6", 100, -200, shown: false);
        clickBindings[selection.buy4] = selection.purchase_Truck4;
        clickBindings[selection.buy5] = selection.purchase_Truck5;
        clickBindings[selection.buy6] = selection.purchase_Truck6;
        selection.model = Make("model");
        selection.truck = Make("truck", parent: selection.model);
        selection.truck.AddComponent<Renderer>();
        // One model object serves every slot; Print tells the slots apart by the texture on its
        // renderer.
        selection.horses = new[] { selection.truck };
        selection.lock4 = Make("lock4", shown: false);
        selection.lock5 = Make("lock5", shown: false);
        selection.lock6 = Make("lock6", shown: false);
        selection.price = Make("price", shown: false);
        selection.price4 = Label("price4", selection.price);
        selection.price5 = Label("price5", selection.price);
        selection.price6 = Label("price6", selection.price);
        selection.points = Label("points");
        selection.cash = Make("cash", shown: false);
        // The OK button lives in the hidden cash popup and is bound to Btn_OK.
        clickBindings[Button("ok", 0, -300, selection.cash)] = selection.Btn_OK;
        // These textures carry only names, which Print shows in brackets.
        selection.texture1 = new Texture { name = "texture1" };
        selection.texture2 = new Texture { name = "texture2" };
        selection.texture3 = new Texture { name = "texture3" };
        selection.texture4 = new Texture { name = "texture4" };
        selection.texture5 = new Texture { name = "texture5" };
        selection.texture6 = new Texture { name = "texture6" };
    }

    static void Gameplay()
    {
        // With TimeController on the camera, Print can report when it is turned off.
        MainCamera().AddComponent<TimeController>();
        var panel = Make("panel").AddComponent<spritRender>();
        panel.missions = Make("missions", shown: false);
        panel.controls = Make("controls");
        var truck = Make("truck");
        // The marker starts at height 50 and follows the truck's transform.
        var marker = Make("marker", 0, 50).AddComponent<mapDotFollow>();
        marker.target = truck.transform;
        // Both go in moving so that their place and yaw are printed.
        moving.Add(truck);
        moving.Add(marker.gameObject);
    }
}
