// The two scenes, built as loading them in Unity would: objects named after the fields that they
// fill and wired to them. Command runs one typed line: the player's touches, keys and looks.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using SWS;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Engine.Load finds a scene only by these keys, so this must run before the first load; the
    /// tests call it again in each constructor.
    /// </summary>
    public static void Register()
    {
        Engine.scenes["Main_Menu"] = MainMenu;
        Engine.scenes["Level1"] = Level1;
    }

    /// <summary>
    /// The sound manager is built first because the menu's ButtonClick and the about and rate-us
    /// scripts take its buttonClicked source. Only main_menu_screen and its children start active;
    /// the other panels start hidden.
    /// </summary>
    static void MainMenu()
    {
        soundManagerGamePlay sound = Sound();
        Menus_Script_Handler menu = Add<Menus_Script_Handler>("Menus");
        menu.gameObject.AddComponent<Menus>();
        menu.soundManagerGamePlayhandler = sound;
        menu.ButtonClick = sound.buttonClicked;
        menu.main_menu_screen = Obj("main_menu_screen");
        menu.RemoveAdsButton = Obj("RemoveAdsButton", true, menu.main_menu_screen);
        menu.inAppSheet = Obj("inAppSheet", true, menu.main_menu_screen);
        menu.inAppSheet.AddComponent<StoreScript>();
        menu.level_selection = Obj("level_selection", false);
        menu.unlockAllButton = Obj("unlockAllButton", true, menu.level_selection);
        // Fifteen buttons named Level1 to Level15 under level_selection; array index 0 holds
        // Level1, so level n sits at n - 1.
        menu.level = Enumerable.Range(1, 15).Select(i => LevelButton(i, menu.level_selection)).ToArray();
        menu.loadingScreenObject = Obj("loadingScreen", false);
        menu.Setting = Obj("Setting", false);
        // The sliders belong to the sound manager but sit under Setting, so they are hidden
        // whenever Setting is.
        sound.musicBar = Add<Slider>("musicBar", true, menu.Setting);
        sound.soundBar = Add<Slider>("soundBar", true, menu.Setting);
        menu.aboutus = Obj("aboutus", false);
        menu.aboutus.AddComponent<aboutUsScript>().button = sound.buttonClicked;
        menu.RateusDialoge = Obj("RateusDialoge", false);
        // The rate-us script lives on the hidden dialog itself, while its button sits on the
        // visible main menu screen.
        rateUs rate = menu.RateusDialoge.AddComponent<rateUs>();
        rate.RateUsButton = Obj("RateUsButton", true, menu.main_menu_screen);
        rate.RateUsDialogue = menu.RateusDialoge;
        rate.ButtonClick = sound.buttonClicked;
        menu.videoNotAvailable = Obj("videoNotAvailable", false);
        menu.consoliPrefab = Obj("consoliPrefab", false);
        ConsoliAds ads = menu.consoliPrefab.AddComponent<ConsoliAds>();
        // With this true, IsRewardedVideoAvailable answers true for any scene index.
        ads.rewardedVideoReady = true;
        ads.rateUsURL = "https://store.example/details?id=army.transport";
    }

    /// <summary>
    /// Each button starts non-interactable, with two lock images as children. For example, number 3
    /// gives Level3, Level3Lock and Level3LockIcon.
    /// </summary>
    static GameObject LevelButton(int number, GameObject parent)
    {
        Button button = Add<Button>("Level" + number, true, parent);
        button.interactable = false;
        Add<Image>("Level" + number + "Lock", true, button.gameObject);
        Add<Image>("Level" + number + "LockIcon", true, button.gameObject);
        return button.gameObject;
    }

    /// <summary>
    /// One scene serves every level number; the tests reach these same objects after playing levels
    /// 2 to 15.
    /// </summary>
    static void Level1()
    {
        soundManagerGamePlay sound = Sound();
        LevelsArchitecture level = Add<LevelsArchitecture>("LevelsArchitecture");
        // The tests expect the timer to read 120 at the start and 119, shown as 01:59, one second
        // later.
        level.timerval = 120;
        // The tests expect the cut scene to end and SceneStart to show after 4 seconds.
        level.cutSceneDelay = 4;
        level.middleparking = "Drive on to the next parking";
        level.Truck = Vehicle("Truck");
        level.ArmyBus = Vehicle("ArmyBus");
        // A tagged child collider on the bus, which the tests send into TerminalSheet.
        Body("BusBase", "BusBase", level.ArmyBus);
        level.jeep = Vehicle("jeep");
        level.DummyTruck = Obj("DummyTruck");
        level.DummyHeli = Obj("DummyHeli");
        level.HelicopterSpawnPos = Obj("HelicopterSpawnPos");
        level.HelicopterSpawnPos.transform.position = new Vector3(40, 30, 0);
        level.HelicopterData = Obj("HelicopterData", false);
        level.HeliModal = Obj("HeliModal", true, level.HelicopterData);
        level.HeliArrow = Add<LookAtTargetController>("HeliArrow", true, level.HelicopterData).gameObject;
        level.Helicopter = Obj("Helicopter");
        Obj("HeliCamera", false, level.Helicopter);
        level.HeliSound = Obj("HeliSound");
        level.Helicontrol = Obj("Helicontrol", false);
        level.Rcccontrol = Add<carcontrolbuttonsanim>("Rcccontrol", false).gameObject;
        level.arrow = Add<Arrowm>("arrow").gameObject;
        level.RcMainCam = Add<RCC_Camera>("RcMainCam", false).gameObject;
        level.startCameraAnim = Obj("startCameraAnim");
        level.cutScene = Obj("cutScene");
        level.SceneStart = Obj("SceneStart", false);
        // The tests expect the chosen vehicle to be placed at (10, 0, 20) with a 90 degree yaw.
        level.truckspawn = Obj("truckspawn").transform;
        level.truckspawn.position = new Vector3(10, 0, 20);
        level.truckspawn.eulerAngles = new Vector3(0, 90, 0);
        level.resetButton = Obj("resetButton");
        // The tests expect both buttons to show once the objective has appeared.
        level.GpButtons = new[] { level.resetButton, Obj("pauseButton") };
        level.Total_Parkings = 2;
        // Total_Parkings matches the array length. Parking1 (x = 0) is not last and Parking2 (x =
        // 60) is last; both sit at z = 60.
        level.ParkingObjects = new[] { Spot("Parking1", false, level, 0), Spot("Parking2", true, level, 60) };

        level.GamePlayScript = Obj("GamePlayScript");
        // TimeScript and Gameplay_Script_Handler must share this object, because EndLevel stops
        // the timer through GetComponent<TimeScript>() on its own object.
        TimeScript timer = level.GamePlayScript.AddComponent<TimeScript>();
        timer.TimerText = Add<Text>("TimerText");
        timer.mm_ss = true;
        Gameplay_Script_Handler dialogs = level.GamePlayScript.AddComponent<Gameplay_Script_Handler>();
        dialogs.soundManager = sound;
        dialogs.objectiveDialog = Obj("objectiveDialog", false);
        dialogs.inGameMessage = Obj("inGameMessage", false);
        dialogs.inGameMessageText = Add<Text>("inGameMessageText", true, dialogs.inGameMessage);
        dialogs.levelCompleteDialog = Obj("levelCompleteDialog", false);
        dialogs.levelFailDialog = Obj("levelFailDialog", false);
        GameObject sun = Obj("Sun");
        // The same sun object goes to both the daylight system and RainAndSnow.
        sun.AddComponent<Light>();
        dialogs.dayLightSystem = Add<LevelTimer_System>("LevelTimer_System");
        dialogs.dayLightSystem.directionalLight = sun;
        // The tests see the sun stay at 0 degrees for just under 10 seconds and then start to
        // turn.
        dialogs.dayLightSystem.directionalLight_Rotation_TimingLevel = 10;
        dialogs.dayLightSystem.dividingFactor = 0.5f;
        dialogs.dayLightSystem.factor_ForIntensity = 0.001f;
        // Giving the trigger the dialogs handler lets the tests fail the level by entering the
        // water.
        Add<Water_TriggreScript>("Water").Gameplay_Script_handler = dialogs;
        // A root collider with a non-player tag; the tests use it as an object that does not fill
        // a parking bar.
        Body("Boulder", "LevelFailTrigger", null);

        // splineMove adds speed * deltaTime to z each unpaused frame, so at speed 5 the car gains
        // 5 units of z per second.
        splineMove traffic = Add<splineMove>("TrafficCar");
        traffic.speed = 5;
        traffic.gameObject.AddComponent<TrafficMovementHandler>();
        GameObject trafficBody = Obj("TrafficBody", true, traffic.gameObject);
        for (int i = 0; i < 4; i++)
        {
            // Four wheels, TrafficWheel0 to TrafficWheel3, under TrafficBody.
            Add<Animation>("TrafficWheel" + i, true, trafficBody);
        }

        WeatherSystem weather = Add<WeatherSystem>("WeatherSystem");
        weather.Rain = Obj("Rain", false);
        // One Weather for each WeatherType value. The red channel is (int)type / 4, which lets the
        // tests read back the choice: type 2 gives r = 0.5, and 0.5 * 4 + 0.5 = 2.5 truncates to
        // index 2.
        weather.weathers = Enum.GetValues<WeatherSystem.WeatherType>()
            .Select(type => new WeatherSystem.Weather { weatherType = type, skybox = new Material { name = type + "Sky" }, skyGradient = new Color((int)type / 4f, 0, 0) }).ToArray();
        RainAndSnow rainAndSnow = Add<RainAndSnow>("RainAndSnow");
        rainAndSnow.DirectionalLightDay = sun;
        rainAndSnow.DirectionalLightRainandSnow = Obj("StormLight", false);
        rainAndSnow.rainCamera = Obj("rainCamera", false);
        rainAndSnow.snowCamera = Obj("snowCamera", false);
        rainAndSnow.rainAndSnowSkybox = new Material { name = "StormSky" };

        Add<TrigerSheetCollider>("CharacterSheet").LiveCharcter = Obj("LiveCharcter", false);
        Add<TriggerSheetScript>("TerminalSheet").FrontTerminalProps = Obj("FrontTerminalProps", false);
        // The tests expect about 90 degrees of yaw per second at this speed, with the tire copying
        // the wheel's local angles.
        Rotate wheel = Add<Rotate>("Wheel");
        wheel.speed = 1;
        Add<TireRotation>("Tire").wheel = wheel.transform;
        Add<rotatingyaxis>("Radar");
        Add<skyrotatingscript>("Sky");
        GameObject crowd = Obj("Crowd");
        crowd.AddComponent<Animator>();
        RandomAnimatorSelection animators = crowd.AddComponent<RandomAnimatorSelection>();
        // Two controllers, so the Crowd animator's controller is expected to be one of these two
        // names.
        animators.animatorNo1 = new RuntimeAnimatorController { name = "Cheer" };
        animators.animatorNo2 = new RuntimeAnimatorController { name = "Wave" };
        Add<Snowfalltriger>("SnowZone").SnowFallinghandler = Add<SnowFalling>("SnowFalling");
    }

    /// <summary>
    /// Each vehicle is a root Player-tagged collider that starts inactive, so level set-up must
    /// activate exactly one. The paint child has five Base slots, so slots 1 and 4, which the
    /// colour tests read, exist. Both colour changers get the same array in Olive, Sand, Black
    /// order; the tests pair saved choices 0, 1 and 2 with that order.
    /// </summary>
    static GameObject Vehicle(string name)
    {
        GameObject vehicle = Body(name, "Player", null);
        vehicle.SetActive(false);
        vehicle.AddComponent<Rigidbody>();
        vehicle.AddComponent<RCC_CarControllerV3>();
        Renderer paint = Add<Renderer>(name + "Paint", true, vehicle);
        paint.materials = Enumerable.Range(0, 5).Select(i => new Material { name = "Base" }).ToArray();
        Material[] colors = { new Material { name = "Olive" }, new Material { name = "Sand" }, new Material { name = "Black" } };
        paint.gameObject.AddComponent<front_BodyColorChange>().colors = colors;
        paint.gameObject.AddComponent<SideBarColorChange>().colors = colors;
        return vehicle;
    }

    /// <summary>
    /// Builds a hidden Parking under LevelsArchitecture at (x, 0, 60). Its two soldiers stand 5 and
    /// 10 units further along x, face the spot and have disabled animators. For example, Parking2
    /// at x = 60 gets Parking2Soldier1 at (65, 0, 60) and Parking2Soldier2 at (70, 0, 60).
    /// </summary>
    static GameObject Spot(string name, bool last, LevelsArchitecture level, float x)
    {
        Parking spot = Add<Parking>(name, false, level.gameObject);
        spot.transform.position = new Vector3(x, 0, 60);
        spot.last = last;
        // The bar is a separate root object rather than a child of the spot, so hiding the spot
        // does not hide it; it starts hidden and empty.
        Image bar = Add<Image>(name + "Bar", false);
        bar.fillAmount = 0;
        spot.ParkingBar = bar.gameObject;
        spot.Soldiers = new GameObject[2];
        for (int i = 0; i < 2; i++)
        {
            lookAt soldier = Add<lookAt>(name + "Soldier" + (i + 1));
            soldier.transform.position = spot.transform.position + new Vector3(5 + 5 * i, 0, 0);
            soldier.target = spot.transform;
            soldier.gameObject.AddComponent<Animator>().enabled = false;
            spot.Soldiers[i] = soldier.gameObject;
        }
        return spot.gameObject;
    }

    /// <summary>
    /// Each call builds a new manager with eight new sources, and each scene builder calls it once.
    /// </summary>
    static soundManagerGamePlay Sound()
    {
        soundManagerGamePlay sound = Add<soundManagerGamePlay>("soundManager");
        sound.MainMenuMusic = Add<AudioSource>("MainMenuMusic");
        sound.SelectionScreenMusic = Add<AudioSource>("SelectionScreenMusic");
        sound.HeliSound = Add<AudioSource>("HeliSoundSource");
        sound.buttonClicked = Add<AudioSource>("buttonClicked");
        sound.levelComplete = Add<AudioSource>("levelCompleteSound");
        sound.levelFail = Add<AudioSource>("levelFailSound");
        sound.gp = Add<AudioSource>("gp");
        sound.objDialogue = Add<AudioSource>("objDialogue");
        return sound;
    }

    /// <summary>
    /// With a null parent the body is a root object; otherwise it is a child of that parent.
    /// </summary>
    static GameObject Body(string name, string tag, GameObject parent)
    {
        GameObject body = Obj(name, true, parent);
        body.tag = tag;
        body.AddComponent<Collider>();
        return body;
    }

    /// <summary>
    /// Returns the component, so callers reach the new object through its gameObject.
    /// </summary>
    static T Add<T>(string name, bool active = true, GameObject parent = null) where T : Component, new()
    {
        return Obj(name, active, parent).AddComponent<T>();
    }

    /// <summary>
    /// The active flag is set before parenting. Such an object is still inactive in the hierarchy
    /// whenever its parent is inactive.
    /// </summary>
    static GameObject Obj(string name, bool active = true, GameObject parent = null)
    {
        GameObject o = new GameObject(name);
        o.SetActive(active);
        if (parent != null)
        {
            o.transform.parent = parent.transform;
        }
        return o;
    }

    /// <summary>Runs one typed line: click, key, wait, enter, exit or look.</summary>
    public static void Command(string line)
    {
        // RemoveEmptyEntries makes repeated spaces harmless and turns a blank line into zero
        // words.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Both lookups run for every command, including wait and key, whose second word is not an
        // object name; only the look, enter, exit and click branches use them.
        GameObject target = words.Length > 1 ? Engine.Find(words[1]) : null;
        GameObject other = words.Length > 2 ? Engine.Find(words[2]) : null;
        try
        {
            // An empty line does nothing.
            if (words.Length == 0)
            {
            }
            else if (words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
            {
                // The invariant culture makes "0.02" parse the same way under any system locale.
                Engine.Run(seconds);
            }
            else if (words.Length == 2 && words[0] == "key" && Enum.TryParse(words[1], out KeyCode key))
            {
                // The key name must match a KeyCode member as written; a press is followed by one
                // frame.
                Engine.Press(key);
                Engine.Frame();
            }
            else if (words.Length == 2 && words[0] == "look" && target != null)
            {
                Look(target);
            }
            else if (words.Length == 3 && words[0] == "enter" && target != null && other != null)
            {
                // The target is the trigger's owner and the other is the object entering it, as in
                // "enter Parking1 Truck".
                Engine.Enter(target, other);
            }
            else if (words.Length == 3 && words[0] == "exit" && target != null && other != null)
            {
                Engine.Exit(target, other);
            }
            else if (words.Length < 3 || words[0] != "click" || target == null || !Click(target, words[2], words.Skip(3).ToArray()))
            {
                Console.WriteLine("No such object or method: " + line);
            }
        }
        catch (Exception e)
        {
            // Invoke wraps an exception thrown by the called method in a
            // TargetInvocationException, so the inner exception is printed when there is one.
            Console.WriteLine(e.InnerException ?? e);
        }
    }

    /// <summary>A button's or slider's event: the public method of that name on one of the object's components.</summary>
    static bool Click(GameObject target, string method, string[] args)
    {
        // Components are searched in order, and the first public method, inherited ones included,
        // with that name and argument count wins. "click Menus PlayLevel 6" converts "6" to the
        // parameter's int type.
        foreach (Component component in target.components)
        {
            MethodInfo found = component.GetType().GetMethods().FirstOrDefault(m => m.Name == method && m.GetParameters().Length == args.Length);
            if (found != null)
            {
                // A word that does not convert throws here; Command catches it and prints it.
                found.Invoke(component, found.GetParameters().Select((p, i) => Convert.ChangeType(args[i], p.ParameterType, CultureInfo.InvariantCulture)).ToArray());
                return true;
            }
        }
        return false;
    }

    /// <summary>The screen as text: whether the object is active, and its components' public state.</summary>
    static void Look(GameObject o)
    {
        // Uses activeInHierarchy, so a child shows as inactive when any parent is inactive.
        Console.WriteLine(o.name + " [" + o.tag + "]" + (o.activeInHierarchy ? ": active" : ": inactive"));
        foreach (Component component in o.components)
        {
            Type type = component.GetType();
            // Reads public fields and properties, which runs property getters. It keeps only
            // non-null primitives, strings, Vector3 values and Material arrays, and skips tag
            // because the header line already prints it. A paint renderer prints
            // materials=Base/Base/Base/Base/Base.
            var state = type.GetFields().Select(f => (f.FieldType, f.Name, Value: f.GetValue(component)))
                .Concat(type.GetProperties().Select(p => (p.PropertyType, p.Name, Value: p.GetValue(component))))
                .Where(m => m.Value != null && m.Name != "tag" && (m.Item1.IsPrimitive || m.Item1 == typeof(string) || m.Item1 == typeof(Vector3) || m.Item1 == typeof(Material[])))
                .Select(m => m.Name + "=" + (m.Value is Material[] materials ? string.Join("/", materials.Select(material => material.name)) : m.Value));
            Console.WriteLine("  " + type.Name + " " + string.Join(", ", state));
        }
    }
}
