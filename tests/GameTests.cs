// Drives the game through the example's own scene, commands and frames; a new scene for each test.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test gets a new instance, so the constructor loads a fresh game and Dispose unloads it.
/// Tests share the current directory, console output and the static Game and Engine state, which is
/// why the assembly attribute turns off parallel runs.
/// </summary>
public class GameTests : IDisposable
{
    /// <summary>
    /// The room the player stands in after EnterHouse; the door-walking tests treat it as the root
    /// of the rooms they open.
    /// </summary>
    private const string MAIN_ROOM = "SCP-167_Main_Room";
    /// <summary>
    /// Static, so one temporary folder is made for the whole run, and every test works inside it.
    /// </summary>
    private static readonly string prefsFolder = Directory.CreateTempSubdirectory("scp-167-").FullName;
    /// <summary>
    /// Collects all console output from before Game.Load until Dispose; Dispose scans it for
    /// exceptions and the banner test reads the AdMob lines from it.
    /// </summary>
    private readonly StringWriter log = new StringWriter();

    /// <summary>
    /// Order matters: the working directory is set first, so the relative PlayerPrefs.txt is
    /// deleted there. The deletion comes before Game.Load, so each test starts with no saved
    /// language or quality. File.Delete does not throw when the file is absent. Output is
    /// redirected before loading, so anything logged during load is captured.
    /// </summary>
    public GameTests()
    {
        Directory.SetCurrentDirectory(prefsFolder);
        File.Delete("PlayerPrefs.txt");
        Console.SetOut(log);
        Game.Load();
    }

    // No script threw: the stand-in prints an exception, as Unity logs it, and goes on.
    public void Dispose()
    {
        // Unloading comes before the check, so an exception logged during teardown also fails the
        // test.
        Engine.Unload();
        Assert.DoesNotContain("Exception", log.ToString());
    }

    /// <summary>
    /// Feeds each command to Game.Run in order and ignores its result; only the menu-quit test
    /// reads that result directly.
    /// </summary>
    private static void Run(params string[] lines)
    {
        foreach (string line in lines)
            Game.Run(line);
    }

    /// <summary>
    /// GameObject.Find returns only active objects, so a null result means the object is missing or
    /// inactive.
    /// </summary>
    private static bool Active(string path)
    {
        return GameObject.Find(path) != null;
    }

    /// <summary>
    /// FindWithTag also skips inactive objects, so this throws if the player has been deactivated,
    /// for example while the menu is shown.
    /// </summary>
    private static Transform Player()
    {
        return GameObject.FindWithTag("Player").transform;
    }

    /// <summary>
    /// Starts research, passes the first cube and the main-door trigger, then stays in the cloned
    /// base room's cube. Afterwards the player stands in the main room, at a height of about 99.25.
    /// </summary>
    private static void EnterHouse()
    {
        Run("click Start Research", "enter SCP-167_base/FirstCube", "enter SCP-167_base/MainDoor/Door/Trigger",
            "exit SCP-167_base/MainDoor/Door/Trigger", "stay SCP-167_base(Clone)/RoomCube");
    }

    /// <summary>
    /// Staying in a room's RoomCube is what makes it the current room: getLastRoomId and the
    /// pruning of distant rooms both follow it.
    /// </summary>
    private static void Stay(string room)
    {
        Run("stay " + room + "/RoomCube");
    }

    // Walks through a door, and gives the room it opened.
    private static string Open(string room, char door)
    {
        // Entering a door's trigger opens it and clones a new room behind it.
        Run("enter " + room + "/WallWithDoor" + door + "/Door/Trigger");
        // The newest clone is taken to be the last object with the ClonedRoom tag.
        return GameObject.FindGameObjectsWithTag("ClonedRoom").Last().name;
    }

    /// <summary>
    /// A door counts as armed only when its trigger exists and the controller flag for its letter
    /// is set. L maps to isLeftDoor, C to isCentralDoor and any other letter to isRightDoor; a
    /// missing trigger or controller gives false instead of throwing.
    /// </summary>
    private static bool Armed(string room, char door)
    {
        GameObject trigger = GameObject.Find(room + "/WallWithDoor" + door + "/Door/Trigger");
        DoorController controller = trigger == null ? null : trigger.GetComponent<DoorController>();
        return controller != null && (door == 'L' ? controller.isLeftDoor : door == 'C' ? controller.isCentralDoor : controller.isRightDoor);
    }

    // Opens every armed door of the room, checks where each new room stands, and gives the first.
    private static string OpenAll(string room, Action<char> opened = null)
    {
        string first = null;
        // The Where is evaluated lazily, so each door's armed state is read just before it would
        // open, after the earlier doors have already opened.
        foreach (char door in "LCR".Where(door => Armed(room, door)))
        {
            string child = Open(room, door);
            AssertOpenedBeside(room, child);
            // Keeps the first room opened; the method returns null when no door of the room is
            // armed.
            first = first ?? child;
            if (opened != null)
                opened(door);
        }
        return first;
    }

    // One step (about 9.95: DoorController's offsets vary by up to 0.15) on the grid from its parent,
    // with the wall between the two gone.
    private static void AssertOpenedBeside(string parent, string child)
    {
        // Only x and z are checked, so a difference in height between the two rooms does not
        // matter.
        Vector3 from = GameObject.Find(parent + "/PivotCube").transform.position;
        Vector3 step = GameObject.Find(child + "/PivotCube").transform.position - from;
        // The larger horizontal component must be one grid step. For example, a step of (9.95, 0,
        // 0.1) gives 9.95 and passes.
        Assert.InRange(Math.Max(Math.Abs(step.x), Math.Abs(step.z)), 9.9, 10.1);
        // The smaller component must be near zero, so the child sits along a single axis; 0.1 in
        // the example passes.
        Assert.InRange(Math.Min(Math.Abs(step.x), Math.Abs(step.z)), 0, 0.2);
        // The midpoint of the two pivots is where a wall shared by the two rooms would stand.
        Vector3 between = from + step * 0.5f;
        Transform room = GameObject.Find(child).transform;
        List<Vector3> walls = Enumerable.Range(0, room.childCount).Select(i => room.GetChild(i))
            .Where(wall => wall.name.StartsWith("WallWithDoor") || wall.name == "MainDoor").Select(wall => wall.position).ToList();
        // The child must keep exactly three walls of these two kinds.
        Assert.Equal(3, walls.Count);
        // No wall may lie within Manhattan distance 1 of the midpoint. With pivots at x 0 and
        // 9.95, the midpoint x is 4.975, so a wall at x 5, z 0 would fail.
        Assert.DoesNotContain(walls, wall => Math.Abs(wall.x - between.x) + Math.Abs(wall.z - between.z) < 1);
    }

    [Fact]
    public void LaunchShowsTheMenuInTheSavedLanguageWithTheLabCameraAndAppliesTheSavedQuality()
    {
        // One frame is needed before Engine.shown holds the labels that were drawn.
        Engine.Frame();
        Assert.Equal(new[] { "Start Research", "Settings" }, Engine.shown);
        Assert.True(GameObject.Find("ViewCamera").camera.enabled);
        Assert.False(Active("Player"));

        // Unloading, writing the preferences and loading again acts like a later launch that reads
        // the saved values.
        Engine.Unload();
        PlayerPrefs.SetString("Language", "POLISH");
        PlayerPrefs.SetInt("Quality", 4);
        Game.Load();
        Engine.Frame();
        Assert.Equal(new[] { Polish.MENU_STRING_START_RESEARCH, Polish.MENU_STRING_SETTINGS }, Engine.shown);
        Assert.Equal(4, QualitySettings.GetQualityLevel());
    }

    [Fact]
    public void ALanguageButtonSwitchesTheMenuAndTheDescriptionAndTheNextStartRestoresIt()
    {
        // After the switch the buttons are labelled in Russian, so Back has to be clicked by its
        // Russian label.
        Run("click Settings", "click Русский", "click " + Russian.MENU_STRING_BACK);
        Engine.Frame();
        Assert.Equal(new[] { Russian.MENU_STRING_START_RESEARCH, Russian.MENU_STRING_SETTINGS }, Engine.shown);
        Assert.Equal("SCP-167_description_ru", GameObject.Find("PlaneScp167Description").renderer.material.mainTexture.name);

        // Reloading shows that the choice was saved, not only applied for this session.
        Engine.Unload();
        Game.Load();
        Engine.Frame();
        Assert.Equal(Russian.MENU_STRING_START_RESEARCH, Engine.shown[0]);

        // Switching from one translated language to another must not fall back to English labels.
        Run("click " + Russian.MENU_STRING_SETTINGS, "click Français", "click " + French.MENU_STRING_BACK);
        Engine.Frame();
        Assert.DoesNotContain(English.MENU_STRING_SETTINGS, Engine.shown);
    }

    [Fact]
    public void AQualityButtonSetsAndSavesTheLevelAndBackReturnsToTheMenu()
    {
        // The "Good" button maps to quality level 3, both live and in the saved preferences.
        Run("click Settings", "click Good");
        Assert.Equal(3, QualitySettings.GetQualityLevel());
        Assert.Equal(3, PlayerPrefs.GetInt("Quality"));
        Run("click Back");
        Engine.Frame();
        Assert.Equal(new[] { "Start Research", "Settings" }, Engine.shown);
    }

    [Fact]
    public void ResearchHidesTheMenuAndEscapeCOrPauseBringItBackAndEscapeThereQuits()
    {
        Run("click Start Research");
        Engine.Frame();
        Assert.False(Active("GameMenu"));
        Assert.True(GameObject.Find("Player/Main Camera").camera.enabled);
        Assert.Equal(new[] { "pause" }, Engine.shown);

        // Escape while playing deactivates the player and shows the in-game menu, which now has
        // Restart and Continue.
        Run("key Escape");
        Assert.True(Active("GameMenu"));
        Assert.False(Active("Player"));
        Assert.Equal(new[] { "Restart Research", "Continue Research", "Settings" }, Engine.shown);
        // C toggles between the game and the menu; the pause button opens the menu as well.
        Run("key C");
        Assert.Equal(new[] { "pause" }, Engine.shown);
        Run("key C");
        Assert.True(Active("GameMenu"));
        Run("click Continue Research", "click pause");
        Assert.True(Active("GameMenu"));
        // Escape on the menu makes Game.Run return false, which the test name treats as quitting.
        Assert.False(Game.Run("key Escape"));
    }

    [Fact]
    public void ContinueKeepsTheMazeAndRestartPutsThePlayerBackAndClearsIt()
    {
        EnterHouse();
        string room = Open(MAIN_ROOM, 'R');
        Run("key Escape", "click Continue Research");
        Assert.True(Active(room));
        // The room just opened is not counted: only the main room, where the player stayed, is in
        // the map.
        Assert.Equal(1, GlobalClass.instance.getMapSize());

        Run("key Escape", "click Restart Research");
        // A restart returns the player to the lab start, empties the map and leaves only the base
        // clone.
        Assert.Equal("(-8.90, -0.75, 0.00)", Player().position.ToString());
        Assert.Equal(0, GlobalClass.instance.getMapSize());
        Assert.Equal(new[] { "SCP-167_base" }, GameObject.FindGameObjectsWithTag("ClonedRoom").Select(found => found.name));
    }

    [Fact]
    public void AFallBelowMinusOneHundredStartsANewGame()
    {
        EnterHouse();
        // Moving 101 down from about 99.25 puts the player just under -1.7, well below -100? No:
        // the move takes the player below -100, the height at which a new game begins.
        Run("move 0 -101 0");
        Assert.Equal("(-8.90, -0.75, 0.00)", Player().position.ToString());
        Assert.Equal(0, GlobalClass.instance.getMapSize());
        Assert.True(Player().gameObject.activeSelf);
    }

    [Fact]
    public void TheHouseLeadsUpIntoTheMazeAndTheMainRoomsCentralDoorLeadsBackDown()
    {
        EnterHouse();
        Assert.Equal(99.25f, Player().position.y, 3);
        Assert.Equal(MAIN_ROOM, GlobalClass.instance.getLastRoomId());
        Assert.Equal(100f, GameObject.Find(MAIN_ROOM).transform.position.y);

        string room = Open(MAIN_ROOM, 'R');
        Assert.StartsWith("SCP-167_1RIGHT", room);
        AssertOpenedBeside(MAIN_ROOM, room);
        Stay(room);
        Assert.Equal(room, GlobalClass.instance.getLastRoomId());

        // The main room's central door takes the player back down to the lab floor height of
        // -0.75.
        Run("enter " + MAIN_ROOM + "/WallWithDoorC/Door/Trigger");
        Assert.Equal(-0.75f, Player().position.y, 3);
    }

    [Fact]
    public void TheSameRoomEnteredTwiceIsKeptOnceAndAPositionOutOfTheMapGivesNull()
    {
        EnterHouse();
        // Staying again in a room that is already mapped does not add a second entry.
        Stay(MAIN_ROOM);
        Assert.Equal(1, GlobalClass.instance.getMapSize());
        Assert.Equal(MAIN_ROOM, GlobalClass.instance.getScpRoomFromMap(0).getRoomId());
        // Indexes past either end of the map give null instead of throwing.
        Assert.Null(GlobalClass.instance.getScpRoomFromMap(1));
        Assert.Null(GlobalClass.instance.getScpRoomFromMap(-1));
    }

    [Fact]
    public void EveryDoorOfEveryOrientationOpensARoomWithoutTheWallThatFacesItsParent()
    {
        EnterHouse();
        HashSet<string> opened = new HashSet<string>();
        string room = MAIN_ROOM;
        // Walks deeper through the first room opened at each level until twelve distinct
        // orientation-and-door pairs have been seen, capped at 21 levels. Every opening is checked
        // with AssertOpenedBeside.
        for (int depth = 0; depth < 21 && opened.Count < 12; depth++)
        {
            GlobalClass.SCP_ORIENTATION orientation = GameObject.Find(room).GetComponent<ScpOptions>().scpRoom.getRoomOrientation();
            room = OpenAll(room, door => opened.Add(orientation + " " + door));
            Stay(room);
        }
        Assert.Equal(12, opened.Count);
    }

    [Fact]
    public void ARoomThreeBehindIsRemovedAndComesBackWhenThePlayerStepsBack()
    {
        EnterHouse();
        string first = Open(MAIN_ROOM, 'R');
        Stay(first);
        string second = OpenAll(first);
        Stay(second);
        Stay(OpenAll(second));
        // Three rooms ahead of the main room, the main room has been removed.
        Assert.False(Active(MAIN_ROOM));
        Assert.True(Active(first));

        Stay(second);
        // Stepping back rebuilds the main room at its mapped position. Its right door stays
        // disarmed because the first room is behind it, and its central door still teleports.
        Assert.Equal(3, GlobalClass.instance.getMapSize());
        Assert.Equal("(15.25, 100.00, 2.45)", GameObject.Find(MAIN_ROOM + "/PivotCube").transform.position.ToString());
        Assert.False(Armed(MAIN_ROOM, 'R'));
        Assert.True(Armed(MAIN_ROOM, 'L'));
        Assert.True(GameObject.Find(MAIN_ROOM + "/WallWithDoorC/Door/Trigger").GetComponent<DoorController>().isTeleportInside);
    }

    [Fact]
    public void ASiblingOfTheEnteredRoomIsRemovedAndItsDoorRearmed()
    {
        EnterHouse();
        string left = Open(MAIN_ROOM, 'L');
        string right = Open(MAIN_ROOM, 'R');
        // Entering one of two siblings removes the other and rearms the door that led to it.
        Stay(right);
        Assert.False(Active(left));
        Assert.True(Active(right));
        Assert.True(Armed(MAIN_ROOM, 'L'));
        Assert.False(Armed(MAIN_ROOM, 'R'));
    }

    [Fact]
    public void ARoomTwoAheadIsRemovedAndItsDoorRearmedWhenThePlayerGoesBack()
    {
        EnterHouse();
        string first = Open(MAIN_ROOM, 'R');
        Stay(first);
        char door = "LCR".First(wall => Armed(first, wall));
        string second = Open(first, door);
        Assert.False(Armed(first, door));
        // Going back one room removes the room two ahead and rearms the door that opened it.
        Stay(MAIN_ROOM);
        Assert.False(Active(second));
        Assert.True(Active(first));
        Assert.True(Armed(first, door));
    }

    [Fact]
    public void PastTwentyOneRoomsARoomOpensWithTheDeadDoctor()
    {
        EnterHouse();
        string room = MAIN_ROOM;
        // Walks through the first opened room at each level until the dead doctor appears, capped
        // at 60 levels.
        for (int depth = 0; depth < 60 && !Active(room + "/dead_dr"); depth++)
        {
            room = OpenAll(room);
            Stay(room);
        }
        // The doctor appears only once the map holds at least 23 rooms.
        Assert.InRange(GlobalClass.instance.getMapSize(), 23, 59);
        Assert.Equal(room, GlobalClass.instance.getDeadDoctorIdRoom());

        // Three rooms on it is removed; a step back brings it back, with the doctor.
        string deeper = room;
        for (int step = 0; step < 3; step++)
        {
            deeper = OpenAll(deeper);
            Stay(deeper);
        }
        Assert.False(Active(room));
        // The entry at mapSize - 2 is the room before the last one entered, so staying there is
        // one step back.
        Stay(GlobalClass.instance.getScpRoomFromMap(GlobalClass.instance.getMapSize() - 2).getRoomId());
        Assert.True(Active(room + "/dead_dr"));
    }

    [Fact]
    public void ALeftDoorShowsTheGhostsThenTheFlashlightGoesOutAndComesBack()
    {
        EnterHouse();
        string room = Open(MAIN_ROOM, 'L');
        Light flashLight = GameObject.Find("Player/Main Camera/FlashLightSpot").light;
        // The ghost frames advance with time: frame 0 at the start, frame 29 after one second,
        // none after 1.5 seconds, when the flashlight goes out.
        Assert.True(Active(room + "/Ghost_dr_0"));
        Run("wait 1");
        Assert.False(Active(room + "/Ghost_dr_0"));
        Assert.True(Active(room + "/Ghost_dr_29"));
        Run("wait 0.5");
        Assert.False(Active(room + "/Ghost_dr_29"));
        Assert.False(GlobalClass.instance.flashlightIsOn());
        // After one frame the point light is near zero; 0.1 seconds later the spotlight is at
        // zero.
        Engine.Frame();
        Assert.InRange(GameObject.Find("Player/Main Camera/FlashLightPoint").light.intensity, 0f, 0.05f);
        Run("wait 0.1");
        Assert.Equal(0f, flashLight.intensity, 3);

        // While the flashlight is out, the bulb keeps the same state for 60 frames.
        bool bulb = Active(room + "/Lamp/Bulb");
        for (int frame = 0; frame < 60; frame++)
        {
            Engine.Frame();
            Assert.Equal(bulb, Active(room + "/Lamp/Bulb"));
        }
        // At 2.0 seconds in total the flashlight is back on, and after 15 more seconds its
        // spotlight has risen to between 0.7 and 0.77.
        Run("wait 0.4");
        Assert.True(GlobalClass.instance.flashlightIsOn());
        Run("wait 15");
        Assert.InRange(flashLight.intensity, 0.7f, 0.77f);
    }

    [Fact]
    public void ARestartWhileTheFlashlightIsOutStillBringsItBack()
    {
        EnterHouse();
        Open(MAIN_ROOM, 'L');
        // The restart comes 1.6 seconds in, while the light is out, yet the flashlight still comes
        // back within two more seconds.
        Run("wait 1.6", "key Escape", "click Restart Research", "wait 2");
        Assert.True(GlobalClass.instance.flashlightIsOn());
    }

    [Fact]
    public void WhileTheFlashlightIsOnTheBulbIsOnInAboutNineFramesOfTen()
    {
        int on = 0;
        // Over 1000 frames in the lab, 860 to 940 frames with the bulb on means roughly nine
        // frames in ten.
        for (int frame = 0; frame < 1000; frame++)
        {
            Engine.Frame();
            on += Active("SCP-167_base/Lamp/Bulb") ? 1 : 0;
        }
        Assert.InRange(on, 860, 940);
    }

    [Fact]
    public void ATouchDragRightOfTheLeftQuarterTurnsThePlayerWithinFortyDegreesOfPitch()
    {
        // A drag from x 600 to 700 turns the yaw to 100 degrees.
        Run("click Start Research", "touch 600 400", "touch 700 400");
        Assert.Equal(100f, Player().eulerAngles.y, 2);
        // Vertical drags clamp the pitch at 40 degrees; 320 is -40 expressed as an Euler angle.
        Run("touch 700 100");
        Assert.Equal(40f, Player().eulerAngles.x, 2);
        Run("touch 700 1000");
        Assert.Equal(320f, Player().eulerAngles.x, 2);

        // After the wait, a drag that starts at x 100 leaves both pitch and yaw unchanged.
        Run("wait 0", "touch 100 400", "touch 200 100");
        Assert.Equal(320f, Player().eulerAngles.x, 2);
        Assert.Equal(100f, Player().eulerAngles.y, 2);
    }

    [Fact]
    public void TheJoystickTextureIsScaledToTheScreenAndPlacedAtTheCorner()
    {
        Engine.Frame();
        Rect inset = GameObject.Find("Joystick").GetComponent<GUITexture>().pixelInset;
        // After one frame the inset is 128 by 128, placed at (0, 0).
        Assert.Equal(new[] { 0f, 0f, 128f, 128f }, new[] { inset.x, inset.y, inset.width, inset.height });
    }

    [Fact]
    public void TheLabCameraTurnsTheFlashlightsOffForItsRenderAndOnAfterIt()
    {
        GameObject viewCamera = GameObject.Find("ViewCamera");
        Light[] flashLights = viewCamera.GetComponent<CameraLightFilter>().controlLight;
        // SendMessage calls the render hooks directly, without any real rendering.
        viewCamera.SendMessage("OnPreRender");
        Assert.All(flashLights, flashLight => Assert.False(flashLight.enabled));
        viewCamera.SendMessage("OnPostRender");
        Assert.All(flashLights, flashLight => Assert.True(flashLight.enabled));
    }

    [Fact]
    public void TheBannerShowsWithTheMenuAndHidesWhenResearchStartsOrContinues()
    {
        Run("click Start Research", "click pause", "click Continue Research");
        // Takes the second word of each AdMob line in the log. The log must hold exactly these
        // three calls, in this order, since construction.
        string[] banner = log.ToString().Split('\n').Where(line => line.StartsWith("AdMob: ")).Select(line => line.Split(' ')[1].Trim()).ToArray();
        Assert.Equal(new[] { "HideBannerView", "ShowBannerView", "HideBannerView" }, banner);
    }
}
