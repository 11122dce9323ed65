// The example: plays Unity's part for the scripts under src/. It makes in code the objects that the
// scripts look up, with the fields a Unity scene would set (no scene or asset files; blank stand-ins
// for art), runs their frames and feeds them the commands read from standard input, one a line.
using System;
using System.Collections;
using System.Globalization;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Load must run before Run or Show, because it fills the three static fields below and those two
/// methods use them instead of looking the objects up.
/// </summary>
public static class Game
{
    // Where the room's walls stand: half a room (9.95) from its PivotCube, at its centre.
    private const float PIVOT_X = 15.25f;
    private const float PIVOT_Z = 2.45f;
    /// <summary>
    /// This is half of 9.95, and Load places each wall this far from (PIVOT_X, PIVOT_Z) along x or
    /// z: for example, WallWithDoorL sits at x 15.25 − 4.975 = 10.275, z 2.45.
    /// </summary>
    private const float HALF_ROOM = 4.975f;

    /// <summary>
    /// Run passes this object's Collider as the other party of every trigger message.
    /// </summary>
    private static GameObject player;
    private static Camera playerCamera;
    private static Camera labCamera;

    public static void Main()
    {
        Load();
        string line;
        // The loop stops at the end of input, or once Run returns false after the game quits; Run
        // does all the work, so the body is empty.
        while ((line = Console.ReadLine()) != null && Run(line))
        {
        }
    }

    // Makes the scene and runs the Awake of its scripts.
    public static void Load()
    {
        GameObject globalContainer = Make("GlobalContainer", null);
        GlobalClass globalClass = globalContainer.AddComponent<GlobalClass>();
        DisableNotSupportedCsScripts disableScripts = globalContainer.AddComponent<DisableNotSupportedCsScripts>();
        GuiController guiController = globalContainer.AddComponent<GuiController>();
        globalContainer.AddComponent<LanguageController>();
        // The blank texture and fonts carry only a name, which is what Show prints for them.
        guiController.pauseImageTexture = new Texture2D { name = "pause" };
        guiController.defaultFont = new Font { name = "default" };
        guiController.defaultThaiFont = new Font { name = "thai" };
        Make("GameMenu", null);

        GameObject viewCamera = Make("ViewCamera", null);
        labCamera = viewCamera.AddComponent<Camera>();
        CameraLightFilter lightFilter = viewCamera.AddComponent<CameraLightFilter>();
        Make("PlaneScp167Description", null).AddComponent<Renderer>();
        GameObject joystick = Make("Joystick", null);
        joystick.AddComponent<GUITexture>().pixelInset = new Rect(0, 0, 256, 256);
        joystick.AddComponent<GuiTextureAutoSize>();

        player = Make("Player", null, -8.9f, -0.75f, 0f);
        player.tag = "Player";
        player.AddComponent<Collider>();
        player.AddComponent<MouseLookScp>();
        // As a child of Player it follows Player's moves; Show checks this camera and ViewCamera
        // to say which one is on.
        GameObject mainCamera = Make("Main Camera", player);
        playerCamera = mainCamera.AddComponent<Camera>();
        GameObject flashLightSpot = Make("FlashLightSpot", mainCamera);
        GameObject flashLightPoint = Make("FlashLightPoint", mainCamera);
        // These two lights sit on the same objects that GlobalClass receives further down.
        lightFilter.controlLight = new[] { flashLightSpot.AddComponent<Light>(), flashLightPoint.AddComponent<Light>() };

        GameObject room = Make("SCP-167_base", null);
        room.tag = "ClonedRoom";
        room.AddComponent<ScpOptions>();
        // The room root stays at the origin, so its children's local positions are also world
        // positions around this pivot.
        Make("PivotCube", room, PIVOT_X, 0f, PIVOT_Z);
        // C is on the −z wall, L on −x, R on +x and MainDoor on +z, each marked by its own flag.
        Door(room, "WallWithDoorC", 0f, -HALF_ROOM).isCentralDoor = true;
        Door(room, "WallWithDoorL", -HALF_ROOM, 0f).isLeftDoor = true;
        Door(room, "WallWithDoorR", HALF_ROOM, 0f).isRightDoor = true;
        DoorController mainDoor = Door(room, "MainDoor", 0f, HALF_ROOM);
        mainDoor.isTeleportOutside = true;
        // FirstCube sits one unit inside the MainDoor wall: z = 2.45 + 4.975 − 1 = 6.425.
        Make("FirstCube", room, PIVOT_X, 0f, PIVOT_Z + HALF_ROOM - 1f).AddComponent<EnterToRoom>().isFirstCube = true;
        Make("RoomCube", room, PIVOT_X, 0f, PIVOT_Z).AddComponent<EnterToRoom>();
        // These start inactive, so Engine.Load sends them no Awake and GameObject.Find skips them
        // until something activates them.
        foreach (string name in new[] { "Ghost_dr_0", "Ghost_dr_29", "dead_dr" })
            Make(name, room, PIVOT_X, 0f, PIVOT_Z).SetActive(false);
        LampController lamp = Make("Lamp", room, PIVOT_X, 3f, PIVOT_Z).AddComponent<LampController>();
        lamp.percentNotStability = 10f;
        lamp.lamp = Make("Bulb", lamp.gameObject).transform;

        // mainDoor is the controller on MainDoor/Door/Trigger, so this is that Trigger object, not
        // the wall.
        globalClass.trigerOfMainDoor = mainDoor.gameObject;
        globalClass.flashLightSpot = flashLightSpot;
        globalClass.flashLightPoint = flashLightPoint;
        globalClass.texturesForHideInPcMode = new[] { joystick.GetComponent<GUITexture>() };
        disableScripts.player = player;
        // This call must come last: it sends Awake to each active object made above, so every
        // field set in this method is in place when the scripts first run.
        Engine.Load();
    }

    private static GameObject Make(string name, GameObject parent, float x = 0f, float y = 0f, float z = 0f)
    {
        // The parent is set before localPosition because setting a parent keeps the world
        // position; in the other order, the object would end up at (x, y, z) in world terms rather
        // than relative to its parent.
        GameObject made = new GameObject(name);
        if (parent != null)
            made.transform.parent = parent.transform;
        made.transform.localPosition = new Vector3(x, y, z);
        return made;
    }

    // A wall with its door: WALL/Door/Panel, and WALL/Door/Trigger that opens it.
    private static DoorController Door(GameObject room, string wallName, float x, float z)
    {
        // Door, Trigger and Panel all sit at local zero, so they share the wall's position; the
        // returned controller is the one on Trigger.
        GameObject door = Make("Door", Make(wallName, room, PIVOT_X + x, 0f, PIVOT_Z + z));
        DoorController controller = Make("Trigger", door).AddComponent<DoorController>();
        controller.door = Make("Panel", door).transform;
        return controller;
    }

    // Applies one command and runs its frame; false once the game has quit.
    public static bool Run(string line)
    {
        // words[0] picks the command, and rest keeps everything after it, inner spaces included.
        // For example, "enter SCP-167_base/FirstCube" sends OnTriggerEnter to that object. An
        // empty line gives words[0] "" and falls to default.
        string[] words = line.Trim().Split(' ');
        string rest = line.Trim().Substring(words[0].Length).Trim();
        switch (words[0])
        {
            case "click":
                // The text is matched against the GUI buttons drawn in the next frame only.
                Engine.Click(rest);
                break;
            case "key":
                // Any name not in KeyCode makes Enum.Parse throw, and Run does not catch it.
                Engine.Press((KeyCode)Enum.Parse(typeof(KeyCode), rest));
                break;
            case "touch":
                Engine.Touch(Number(words[1]), Number(words[2]));
                break;
            case "move":
                player.transform.position = new Vector3(Number(words[1]), Number(words[2]), Number(words[3]));
                break;
            case "enter":
            case "stay":
            case "exit":
                GameObject target = GameObject.Find(rest);
                if (target == null)
                    Console.WriteLine("no object at " + rest);
                else
                    target.SendMessage("OnTrigger" + char.ToUpper(words[0][0]) + words[0].Substring(1), player.GetComponent<Collider>());
                break;
            case "wait":
                // This loop runs all but one of round(seconds × 60) frames, and the frame after
                // the switch is the last. For example, "wait 0.5" gives 29 here plus 1 = 30
                // frames, and "wait 0" still runs one. The loop stops early once the game quits.
                for (int frame = (int)Math.Round(Number(words[1]) * 60); frame > 1 && !Engine.quit; frame--)
                    Engine.Frame();
                break;
            case "show":
                // show changes nothing, yet a frame still runs, so Engine.shown holds that frame's
                // GUI texts when Show prints them.
                break;
            default:
                Console.WriteLine("unknown command: " + line);
                // An unknown command runs no frame.
                return true;
        }
        Engine.Frame();
        if (words[0] == "show")
            Show(rest);
        // This is false once Application.Quit has set Engine.quit, which ends the loop in Main.
        return !Engine.quit;
    }

    private static float Number(string word)
    {
        // The invariant culture means "1.5" always parses with a dot; a malformed word throws.
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    private static void Show(string path)
    {
        Console.WriteLine("screen: " + string.Join(" | ", Engine.shown));
        // When both cameras are on, ViewCamera is the one reported.
        Console.WriteLine("camera: " + (On(labCamera) ? "ViewCamera" : On(playerCamera) ? "Main Camera" : "none"));
        Console.WriteLine("player: " + player.transform.position + " angles " + player.transform.eulerAngles);
        GlobalClass globalClass = GlobalClass.instance;
        Console.Write("map: " + globalClass.getMapSize());
        for (int i = 0; i < globalClass.getMapSize(); i++)
            Console.Write(" " + globalClass.getScpRoomFromMap(i).getRoomId());
        Console.WriteLine();
        GameObject found = GameObject.Find(path);
        if (path.Length > 0 && found == null)
            Console.WriteLine("no object at " + path);
        // An empty path prints every root object. Find sees only active objects, so an inactive
        // one such as Ghost_dr_0 is printed only under its parent.
        foreach (GameObject shown in path.Length == 0 ? Engine.Roots() : found == null ? new GameObject[0] : new[] { found })
            Print(shown.transform, "");
    }

    private static bool On(Camera camera)
    {
        return camera.enabled && camera.gameObject.activeInHierarchy;
    }

    // An object, its components' public fields and its children, one line each.
    private static void Print(Transform shown, string indent)
    {
        // The Transform is skipped below because this line already gives its world position and
        // its y angle in whole degrees.
        Console.WriteLine(indent + shown.name + (shown.gameObject.activeSelf ? "" : " (inactive)") + " " + shown.position
            + " y " + shown.eulerAngles.y.ToString("0", CultureInfo.InvariantCulture));
        foreach (Component component in shown.gameObject.GetComponents<Component>())
        {
            if (component is Transform)
                continue;
            string line = indent + "  [" + component.GetType().Name + "]";
            // Public instance fields include inherited ones, so a Behaviour also prints enabled.
            foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                line += " " + field.Name + "=" + Value(field.GetValue(component));
            Console.WriteLine(line);
        }
        for (int i = 0; i < shown.childCount; i++)
            Print(shown.GetChild(i), indent + "  ");
    }

    private static string Value(object value)
    {
        if (value is Material)
            value = ((Material)value).mainTexture;
        // Strings are excluded because they are IEnumerable and would otherwise print as
        // characters; items recurse, so nested collections print nested brackets.
        if (value is IEnumerable && !(value is string))
        {
            string values = "";
            foreach (object item in (IEnumerable)value)
                values += (values.Length == 0 ? "" : ", ") + Value(item);
            return "[" + values + "]";
        }
        if (value is GlobalClass.ScpRoom)
            return ((GlobalClass.ScpRoom)value).getRoomId();
        UnityEngine.Object named = value as UnityEngine.Object;
        // The cast to object tests the real reference, so a destroyed object, which the overloaded
        // == calls null, prints "(destroyed)" rather than "none".
        if ((object)named != null)
            return named == null ? "(destroyed)" : named.name;
        return value == null ? "none" : Convert.ToString(value, CultureInfo.InvariantCulture);
    }
}
