/*
 * Builds every scene and prefab in code and registers them with Host: each scene is a builder
 * delegate that runs when the scene is loaded, while prefabs are built once during Register.
 * Objects come from Make and Add, are placed along z and have the fields their scripts read wired
 * by hand. Each scene's Canvas carries the Fade panel and the FWindow object, which FadeEffect and
 * the window openers find by id and name. Panels are UITween objects hidden by zero scale. Prefab
 * building reads level data through Main, so the game data is loaded while Register runs.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part of the scene and prefab files: builds each scene and prefab as the asset files would
/// hold them, with the fields the scripts read wired, and registers them with the engine stand-in.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // The Loading scene only needs the Loading script, whose Start loads the scene asked for.
        Host.RegisterScene("Loading", () => Make("Loading").AddComponent<Loading>());
        Host.RegisterScene("Cover", BuildCover);
        Host.RegisterScene("Shop", BuildShop);
        // Day and night levels share one builder and differ only by name.
        Host.RegisterScene("ingameDay", BuildLevelScene);
        Host.RegisterScene("ingameNight", BuildLevelScene);
        // Prefabs are built here, at once, and not when a scene loads.
        RegisterPrefabs();
    }

    static GameObject Make(string name, Transform parent = null, float z = 0f)
    {
        // Children of a RectTransform get one too, which later casts to RectTransform and reads of
        // anchoredPosition depend on.
        var g = parent != null && parent is RectTransform ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
        g.transform.parent = parent;
        // z spreads world objects apart; UI children keep z 0.
        g.transform.localPosition = new Vector3(0f, 0f, z);
        return g;
    }

    static T Add<T>(string name, Transform parent = null, float z = 0f) where T : Component, new()
    {
        return Make(name, parent, z).AddComponent<T>();
    }

    static Transform Canvas()
    {
        var canvas = new GameObject("Canvas", typeof(RectTransform)).transform;
        // The Fade panel starts hidden; FadeEffect shows and hides it by its id.
        Panel("Fade", canvas, false);
        // FWindow is the parent that InfoWindowsCtrl.OpenWindow finds by name for every window.
        Make("FWindow", canvas);
        return canvas;
    }

    /// <summary>A UITween panel with this id, shown or hidden; active says whether its object starts active.</summary>
    static Transform Panel(string id, Transform parent, bool shown, bool active = true)
    {
        var panel = Add<UITween>(id, parent);
        panel.id = id;
        // Scale one means shown and zero hidden, which is what Program.Show's 0.999 threshold
        // tests.
        panel.transform.localScale = shown ? Vector3.one : Vector3.zero;
        // Pause, Fail and win start inactive as well as hidden.
        panel.gameObject.SetActive(active);
        return panel.transform;
    }

    /// <summary>Puts a new Text under parent into each named Text field of owner.</summary>
    static void Texts(object owner, Transform parent, params string[] fields)
    {
        foreach (var field in fields)
            owner.GetType().GetField(field).SetValue(owner, Add<Text>(field, parent));
    }

    static Camera MainCamera()
    {
        var camera = Add<Camera>("MainCamera");
        // The MainCamera tag is what lets Camera.main find this camera.
        camera.tag = "MainCamera";
        return camera;
    }

    static void BuildCoins(Transform canvas)
    {
        var coins = Add<Coins>("Coins", canvas);
        coins.text = Add<Text>("CoinsText", coins.transform);
        coins.addButton = Add<Button>("AddButton", coins.transform);
        coins.addButtonImage = coins.addButton.gameObject.AddComponent<Image>();
        coins.bg = coins.gameObject.AddComponent<Image>();
        coins.normalSprite = new Sprite { name = "CoinsBg" };
        coins.disableAddButtonSprite = new Sprite { name = "CoinsBgNoAdd" };
    }

    static void BuildCover()
    {
        var canvas = Canvas();
        Panel("Cover", canvas, false);
        Panel("Setting", canvas, false);
        var cover = Add<Cover>("CoverCtrl", canvas);
        cover.music = Add<Toggle>("Music", canvas);
        cover.sound = Add<Toggle>("Sound", canvas);
        BuildCoins(canvas);
        Add<NextLevelIsUnlock>("NextLevelBadge", canvas);
        Make("SetScreen").AddComponent<SetScreen>();
        // The cover camera is tilted 30 degrees about x.
        MainCamera().gameObject.AddComponent<CameraTouchCtrl>().angle = new Vector3(30f, 0f, 0f);
    }

    static void BuildShop()
    {
        var canvas = Canvas();
        BuildCoins(canvas);
        Panel("WatchAd", canvas, false);
        Panel("NoAdToWatch", canvas, false);
        var wait = Panel("Wait", canvas, false);
        // The wait text lives under the Wait panel, so it only shows while that panel does.
        Add<ShopWacthAd>("ShopWatchAd", canvas).text = Add<Text>("WaitMinutes", wait);
        var reward = Add<RewardWatchAdButton>("RewardButton", canvas);
        reward.adStateAvailableText = Add<Text>("AdAvailable", reward.transform);
        reward.adStateAvailableText.text = "Watch a video";
        reward.adStateNoAvailableText = Add<Text>("AdNotAvailable", reward.transform);
        reward.adStateNoAvailableText.text = "No video";
        reward.adStateImage = reward.gameObject.AddComponent<Image>();
        reward.availableSprite = new Sprite { name = "AdAvailable" };
        reward.noAvailableSprite = new Sprite { name = "AdNotAvailable" };
        MainCamera();
    }

    static void BuildLevelScene()
    {
        var canvas = Canvas();
        var rule = Add<CarParkGameRule>("GameRule");
        var ui = Add<CarParkUICtrl>("UI", canvas);
        rule.uiCtrl = ui;
        // Rule and UI hold references to each other; both must be set before either is used.
        ui.gameRule = rule;
        rule.trafficCtrlCenter = Add<TrafficCtrlCenter>("Traffic");
        // Every name here must also be a preset name below, because ChangeCameraByName finds
        // presets by name and UpdateCamera does nothing while no preset is found.
        rule.cameraList = new[] { "Camera1", "Camera2", "Camera4" };
        // Start camera points are 40 m apart along z.
        rule.startCameraPoint = new[] { Make("StartCamera1", null, 40f).transform, Make("StartCamera2", null, 80f).transform, Make("StartCamera3", null, 120f).transform };
        rule.footballSpuare_Inside = Make("FootballSquareInside");
        rule.player = Make("Player");
        rule.player.tag = "Player";
        // The Player tag lets "trigger RideTrigger Player enter" pass RideTriger's tag check.
        rule.player.AddComponent<Collider>();

        var camera = MainCamera();
        rule.followCamera = camera.gameObject.AddComponent<SmoothFollow>();
        rule.followCamera.cameras = Array.ConvertAll(new[] { "StartCamera1", "StartCamera2", "StartCamera3", "Camera1", "Camera2", "Camera4",
            "Camera_Final", "Camera_SquareOutsidePoint0", "Camera_SquareOutsidePoint1", "Camera_SquareOutsidePoint2" },
            n => new SmoothFollow.CameraPreset { name = n, distance = n.Length % 7 + 4f, height = n.Length % 5 + 2f });
        var changeCamera = camera.gameObject.AddComponent<ChangeCamera>();
        changeCamera.SquareOusideTarget = Make("SquareOutside", null, 200f).transform;
        rule.changeCamera_Start = changeCamera;
        var map = Add<Camera>("MapCamera");
        map.orthographicSize = 20f;
        map.gameObject.AddComponent<TouchCamera>();

        var hud = Panel("AllUI", canvas, false);
        Texts(ui, hud, "gameTimeText", "speedText", "goodText");
        var stars = Add<ShowUIStarsContr>("StarBar", hud);
        stars.carParkGameRule = rule;
        // The cast holds because the hud panel sits under the canvas and so has a RectTransform;
        // the bar start is 400 units to the right.
        stars.startPoint = (RectTransform)Make("BarStart", hud).transform;
        stars.startPoint.anchoredPosition = new Vector2(400f, 0f);
        stars.endPoint = (RectTransform)Make("BarEnd", hud).transform;
        stars.Stars = new Image[3];
        for (int i = 0; i < 3; i++)
            stars.Stars[i] = Panel("ShowStar" + (i + 1), stars.transform, false).gameObject.AddComponent<Image>();
        stars.timeFillImage = Add<Image>("TimeFill", stars.transform);
        // The dashboard is the only level panel shown from the start.
        var dashboard = Panel("UIDashboard", canvas, true);
        dashboard.gameObject.AddComponent<VehicleDetailControl>();
        ui.controlButtonsRoot = Make("ControlButtons", dashboard).transform;
        ui.ctrls = new[] { Make("Ctrl0", ui.controlButtonsRoot), Make("Ctrl1", ui.controlButtonsRoot) };
        Panel("SkipButton", canvas, false);
        ui.skipButton = Add<Button>("BoardingSkip", canvas);
        // The boarding skip button starts inactive.
        ui.skipButton.gameObject.SetActive(false);
        Texts(ui, Panel("ShowInfo", canvas, false), "infoText");
        Panel("OpenBusDoor", canvas, false);
        Panel("OpenBackDoor", canvas, false);
        ui.blackmask = Make("BlackMask", canvas);
        ui.pause = Panel("Pause", canvas, false, false).gameObject;
        ui.fail = Panel("Fail", canvas, false, false).gameObject;
        var win = Panel("win", canvas, false, false);
        ui.win = win.gameObject;
        Texts(ui, win, "starCountText", "starRatioText", "starBonusText", "timeCountText", "timeRatioText", "timeBonusText",
            "goodCountText", "goodRatioText", "goodBonusText", "totalBonus");
        // The end-of-level panels sit under win, so they stay invisible until win is active.
        foreach (var id in new[] { "Star1", "Star2", "Star3", "winOver", "ToBuyNewCar", "RateOver" })
            Panel(id, win, false);

        // World props sit at z 150 to 196, away from the start points and the square.
        var flashes = Add<CameraFlashEffect>("CameraFlashes", null, 150f);
        flashes.effects = new[] { Make("Flash1", flashes.transform).transform, Make("Flash2", flashes.transform).transform };
        Add<Renderer>("ColorDoor", null, 160f).gameObject.AddComponent<ColorDoor>();
        var dancers = Add<HandUP>("Dancers", null, 170f);
        for (int i = 1; i <= 4; i++)
            Add<DancePeople>("Dancer" + i, dancers.transform).gameObject.AddComponent<Animator>();
        var fan = Add<RandomObjectInHand>("Fan", null, 175f);
        fan.inHandObjects = new[] { Make("Flag", fan.transform), Make("Scarf", fan.transform), Make("Horn", fan.transform) };
        var skip = Add<SpaceSkip>("SpaceSkip", null, 180f);
        skip.destination = Make("SkipDestination", null, 300f).transform;
        skip.destination_Head = Make("SkipDestinationHead", null, 310f).transform;
        Add<TipTrigrt>("SquareMusic", null, 190f);
        // The ride trigger's car is a separate object just behind it.
        Add<RideTriger>("RideTrigger", null, 195f).car = Make("Car", null, 196f);
    }

    static void RegisterPrefabs()
    {
        var person = Add<DancePeople>("Person");
        // DancePeople.HandUp reads an Animator from the same object, so the person prefab needs
        // one.
        person.gameObject.AddComponent<Animator>();
        Host.RegisterPrefab("People/Person", person.gameObject);

        for (int n = 1; n <= 3; n++)
        {
            var level = Add<LevelCreator>("Level" + n);
            level.currentLevelMap = Add<LevelMap>("Map", level.transform);
            level.currentLevelMap.peoplePrefabLoader = Add<PeoplePrefabLoader>("PeopleLoader", level.transform);
            level.currentLevelMap.peoplePrefabLoader.peoplePrefabs = new[] { person.gameObject };
            level.startPoint = Make("StartPoint", level.transform);
            // Each level has one stop per entry of its peopleCount list; data for Level1 to Level3
            // must exist, since GetNowLevelData returns null for a missing level.
            var stops = Main.Sington().GetNowLevelData(n).peopleCount.Count;
            for (int i = 1; i <= stops; i++)
                Add<BusParkMission>("Stop" + i, level.transform, 30f * i);
            var final = Add<BusParkMission>("FinalPoint", level.transform, 30f * (stops + 1));
            final.isFinal = true;
            // Being the finalPoint keeps this mission out of LevelCreator.InstantiateLevel's list
            // of stops.
            level.finalPoint = final.gameObject;
            Host.RegisterPrefab("Level/Level" + n, level.gameObject);
        }

        foreach (var name in new[] { "Bus1", "Bus2" })
        {
            var bus = Add<RCCCarControllerV2>(name);
            // The bus also carries the Player tag and a Collider, so it can set off triggers that
            // check for that tag.
            bus.tag = "Player";
            bus.gameObject.AddComponent<Rigidbody>();
            bus.gameObject.AddComponent<Collider>();
            // Two camera targets above the bus, the second also offset sideways and forward.
            Make("CameraTarget", bus.transform).transform.localPosition = new Vector3(0f, 2f, 0f);
            Make("CameraTarget2", bus.transform).transform.localPosition = new Vector3(1f, 3f, 2f);
            Add<BusRoadInfo>("RoadInfo", bus.transform);
            Add<ArrowPositionList>("Arrows", bus.transform);
            Host.RegisterPrefab("Bus/" + name, bus.gameObject);
        }

        // The window root needs a RectTransform because OpenWindow sets its anchoredPosition.
        var window = new GameObject("InfoWindows", typeof(RectTransform));
        window.AddComponent<InfoWindowsCtrl>().info = Add<Text>("Info", window.transform);
        Host.RegisterPrefab("InfoWindows", window);

        var box = new GameObject("MessageBox", typeof(RectTransform)).AddComponent<MessageBox>();
        // Fills the MessageBox fields info and buttonText by name.
        Texts(box, box.transform, "info", "buttonText");
        Host.RegisterPrefab("MessageBox", box.gameObject);

        var unlock = new GameObject("WatchAdToUnlockItem", typeof(RectTransform)).AddComponent<WatchAdToUnlockItem>();
        unlock.body = Make("Body", unlock.transform).transform;
        Texts(unlock, unlock.body, "info", "itembuyText");
        unlock.buttonimage = Add<Image>("AdButton", unlock.body);
        unlock.noad = new Sprite { name = "NoAd" };
        unlock.havead = new Sprite { name = "HaveAd" };
        Host.RegisterPrefab("WatchAdToUnlockItem", unlock.gameObject);

        foreach (var tip in new[] { "Tip1", "Tip1-2", "Tip2" })
            Host.RegisterPrefab(tip, Make(tip));
    }
}
