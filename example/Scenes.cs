/*
 * Builds each of the game's four scenes in code. Register passes Engine.AddScene a scene name with
 * the method that creates that scene's objects. Each such method makes GameObjects through the
 * small helpers below, attaches the game's scripts, and fills the scripts' public fields with
 * those objects and with plain data. Objects start active or inactive as the scripts expect to
 * find them. Some objects, such as a ButtonClick sound or a Loading panel, are handed to several
 * scripts at once. The class keeps no state of its own.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's scenes, made in code as the engine would load them: blank placeholder objects for
/// panels, buttons, texts, images and sounds, the scripts wired to them, and plain data values.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        Engine.AddScene("TukTukMenu", Menu);
        Engine.AddScene("Level1", Level, "GamePlay");
        Engine.AddScene("TaxiSelection", TaxiSelection);
        Engine.AddScene("LevelSelection", LevelSelection);
    }

    /// <summary>
    /// A new object starts active and as a root. It is parented before SetActive, which compares
    /// activeInHierarchy before and after, so that the parent is taken into account. For example,
    /// under an inactive Level object, switching a child to inactive reports nothing to Engine.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Obj has already applied the active flag when the component is attached. So for an object
    /// that is inactive in its hierarchy, AddComponent reports nothing to Engine.Activated, while
    /// for an active object in the scene it reports at once.
    /// </summary>
    static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new() =>
        Obj(name, parent, active).AddComponent<T>();

    static Text Label(string name, GameObject parent) => Add<Text>(name, parent);

    /// <summary>
    /// The Image starts with fillAmount 0, so a bar such as FuelBar or ParkBar is empty until a
    /// script fills it.
    /// </summary>
    static Image Bar(string name, GameObject parent, bool active = true)
    {
        var image = Add<Image>(name, parent, active);
        image.fillAmount = 0;
        return image;
    }

    /// <summary>
    /// Names are numbered from 1 while array indices start at 0: Many("Lock", 20, ...) yields Lock1
    /// at index 0 through Lock20 at index 19.
    /// </summary>
    static GameObject[] Many(string name, int count, GameObject parent, bool active) =>
        Enumerable.Range(1, count).Select(i => Obj(name + i, parent, active)).ToArray();

    /// <summary>
    /// Every builder calls this once, so each scene has its own SoundManager with Music, SFX and
    /// CarSounds children. Only Music gets an AudioSource, and it is already playing.
    /// </summary>
    static SoundManager Sounds()
    {
        var sounds = Add<SoundManager>("SoundManager");
        sounds.Music = Obj("Music", sounds.gameObject);
        sounds.Music.AddComponent<AudioSource>().Play();
        sounds.SFX = Obj("SFX", sounds.gameObject);
        sounds.CarSounds = Obj("CarSounds", sounds.gameObject);
        return sounds;
    }

    /// <summary>
    /// Environment starts inactive, and Settings, AboutUs and RateUsDialogue start hidden under
    /// Canvas, while MainMenu and its buttons are shown. The one ButtonClick sound is shared by
    /// MenuManager, RateUsHandler and removeAds.
    /// </summary>
    static void Menu()
    {
        var env = Obj("Environment", null, false);
        var canvas = Obj("Canvas");
        var main = Obj("MainMenu", canvas);
        var click = Add<AudioSource>("ButtonClick", canvas);
        var menu = Add<MenuManager>("MenuManager");
        menu.ButtonClickSound = click;
        menu.MainMenu = main;
        menu.Settings = Obj("Settings", canvas, false);
        menu.AboutUs = Obj("AboutUs", canvas, false);
        menu.main_env = env;
        menu.Unlockeverything = Obj("UnlockEverything", main);
        menu.Settings.AddComponent<SettinsScript>();
        canvas.AddComponent<aboutUsScript>().aboutUsDialogue = menu.AboutUs;
        Sounds();
        var rate = Add<RateUsHandler>("RateUs");
        rate.RateUsButton = Obj("RateUsButton", main);
        rate.RateUsDialogue = Obj("RateUsDialogue", canvas, false);
        rate.ButtonClick = click;
        var shop = main.AddComponent<removeAds>();
        shop.removeAdsButton = Obj("RemoveAdsButton", main);
        shop.buttonSound = click;
        var quality = Add<QualityCheckScript>("Quality");
        quality.showDeviceStats = true;
        quality.GraphicsInfo = Label("DeviceStats", canvas);
        Add<Store>("FuelStore", canvas).FuelPacks = Label("FuelPacks", canvas);
    }

    /// <summary>
    /// Four buses, Bus1 to Bus4, each with a RotateCar, sit under one Buses parent, which
    /// TaxiSelectionScript receives.
    /// </summary>
    static void TaxiSelection()
    {
        var canvas = Obj("Canvas");
        var buses = Obj("Buses");
        for (int i = 1; i <= 4; i++) Add<RotateCar>("Bus" + i, buses);
        var taxi = Add<TaxiSelectionScript>("TaxiSelection");
        taxi.buses = buses;
        taxi.rightButton = Add<Image>("RightButton", canvas).gameObject;
        taxi.leftButton = Add<Image>("LeftButton", canvas).gameObject;
        taxi.Unlockallbuses = Obj("UnlockAllBuses", canvas);
        taxi.unlockAllButton = Obj("UnlockAllButton", canvas);
        taxi.lockedImg = Obj("Locked", canvas);
        taxi.Loading = Obj("Loading", canvas, false);
        taxi.XPText = Label("Cash", canvas);
        taxi.costText = Label("Cost", canvas);
        // Four prices, as many as the buses built above; the first is 0.
        taxi.cost = new[] { 0, 500, 1000, 1500 };
        taxi.VideoButton = Obj("VideoButton", canvas);
        taxi.buttonSound = Add<AudioSource>("ButtonClick", canvas);
        // Many makes all four Stats objects inactive. Only Stats1, at index 0, is then switched
        // on; this goes through SetActive and so is reported to Engine as activated.
        taxi.Stats = Many("Stats", 4, canvas, false);
        taxi.Stats[0].SetActive(true);
        taxi.SelectButton = Obj("SelectButton", canvas);
        Sounds();
    }

    /// <summary>
    /// One inactive Loading object under Canvas is shared by LevelSelectionScript, JeepSelection,
    /// JeepSelection3d and the runAnimation loading bar built at the end.
    /// </summary>
    static void LevelSelection()
    {
        var canvas = Obj("Canvas");
        var loading = Obj("Loading", canvas, false);
        var levels = Add<LevelSelectionScript>("LevelSelectionScript");
        // Twenty locks, Lock1 to Lock20, all shown at first.
        levels.Locks = Many("Lock", 20, canvas, true);
        levels.Loading = loading;
        levels.buttonSound = Add<AudioSource>("ButtonClick", canvas);
        levels.Unlockalllevels = Obj("UnlockAllLevels", canvas);

        var map = Obj("RingMap", canvas);
        var rings = map.AddComponent<LevelSelection>();
        rings.Slider = Add<ScrollRect>("Slider", map);
        // Content is built with the GameObject constructor and typeof(RectTransform), which makes
        // its transform a RectTransform. Obj would give a plain Transform, and the cast two lines
        // down would then throw InvalidCastException.
        var content = new GameObject("Content", typeof(RectTransform));
        content.transform.SetParent(rings.Slider.transform);
        rings.Slider.content = (RectTransform)content.transform;
        // Entry i is -100 times i for i from 0 to 20, so the values run 0, -100, ..., -2000:
        // twenty-one positions, one more than the twenty rings.
        rings.AutoScrollingArray = Enumerable.Range(0, 21).Select(i => -100f * i).ToArray();
        // The rings start hidden, each carrying an Animation.
        rings.Rings = Many("Ring", 20, content, false);
        foreach (var ring in rings.Rings) ring.AddComponent<Animation>();
        rings.PurchasedImage = Obj("LevelsPurchased", map, false);
        rings.RingSound2 = Add<AudioSource>("RingSound", map);

        // The jeep panel starts hidden. JeepSelection gets the RingMap object as its
        // LevelSelection and shares the scene's Loading object.
        var panel = Obj("JeepPanel", canvas, false);
        rings.JeepSelections = panel;
        var jeeps = panel.AddComponent<JeepSelection>();
        jeeps.Loading = loading;
        jeeps.LevelSelection = map;
        jeeps.RingButton = Add<AudioSource>("RingButton", panel);
        jeeps.JeepStartSound = Add<AudioSource>("JeepStart", panel);
        jeeps.TruckStartSound = Add<AudioSource>("TruckStart", panel);
        jeeps.PurchasedImage = Obj("JeepsPurchased", panel, false);
        jeeps.Coins = Label("Coins", panel);

        var picker = Add<JeepSelection3d>("JeepPicker", panel);
        picker.gameObject.AddComponent<Animation>();
        picker.Open = Add<AudioSource>("OpenSound", picker.gameObject);
        picker.Close = Add<AudioSource>("CloseSound", picker.gameObject);
        // Eight jeeps, Jeep1 to Jeep8, all hidden at first.
        picker.Jeeps = Many("Jeep", 8, picker.gameObject, false);
        picker.RollingAnim = Add<Animation>("Rolling", picker.gameObject);
        picker.UI = Obj("PickerUI", picker.gameObject);
        picker.PreviousButton = Obj("PreviousButton", picker.UI);
        picker.NextButton = Obj("NextButton", picker.UI);
        picker.LockImage = Obj("JeepLocked", picker.UI);
        picker.SelectButton = Obj("SelectJeep", picker.UI);
        picker.BuyButton = Obj("BuyJeep", picker.UI);
        // The picker reuses the panel's JeepStart and TruckStart sources rather than getting its
        // own.
        picker.JeepStartSound = jeeps.JeepStartSound;
        picker.TruckStartSound = jeeps.TruckStartSound;
        picker.NotEnoughCoins = Obj("NotEnoughCoins", picker.UI, false);
        picker.Price = Label("Price", picker.UI);
        picker.Coins = Label("PickerCoins", picker.UI);
        picker.Acceleration = Add<Image>("Acceleration", picker.UI);
        picker.Brakes = Add<Image>("Brakes", picker.UI);
        picker.Suspension = Add<Image>("Suspension", picker.UI);
        picker.FuelCapacity = Add<Image>("FuelCapacity", picker.UI);
        picker.Loading = loading;

        // LoadingBar and its empty LoadingFill sit under the inactive Loading object, so they show
        // only when Loading is shown.
        Add<runAnimation>("LoadingBar", loading).fillImage = Bar("LoadingFill", loading);
        Sounds();
    }

    /// <summary>
    /// Builds the shared parts once: GameManager, sounds, dialogs, camera, controls and four buses.
    /// It then builds fifteen inactive level objects, each laid out along its own road.
    /// </summary>
    static void Level()
    {
        var env = Obj("Environment", null, false);
        var canvas = Obj("Canvas");
        var audio = Obj("Audio");
        var game = Add<GameManager>("GameManager");
        game.env = env;
        game.soundManager = Sounds();
        game.SlowMotionEffect = Add<AudioSource>("SlowMotion", audio);
        game.FirePop = Add<AudioSource>("FirePop", audio);
        game.LevelCompleteMusic = Add<AudioSource>("LevelCompleteMusic", audio);
        game.LevelFailMusic = Add<AudioSource>("LevelFailMusic", audio);
        game.Gameplay = Add<AudioSource>("GameplayMusic", audio);
        game.Gameplay.Play();
        game.HornSound = Add<AudioSource>("Horn", audio);
        game.buttonclick = Add<AudioSource>("ButtonClick", audio);
        game.CoinsCountingSound = Add<AudioSource>("CoinsCounting", audio);
        game.CoinsCollectSound = Add<AudioSource>("CoinsCollect", audio);
        game.PauseButton = Obj("PauseButton", canvas, false);
        game.LevelCompleteDialogue = Obj("LevelComplete", canvas, false);
        game.CoinsOnLevelComplete = Label("CoinsText", game.LevelCompleteDialogue);
        game.nextbutton = Obj("NextButton", game.LevelCompleteDialogue);
        // Entry i (from 0) is 120 + 20i, so the values run from 120 for the first level up to 400
        // for the fifteenth.
        game.CoinsForEachLevel = Enumerable.Range(1, 15).Select(i => 100 + 20 * i).ToArray();
        game.LevelFailDialogue_Water = Obj("LevelFail", canvas, false);
        game.Revive_button = Obj("ReviveButton", game.LevelFailDialogue_Water);
        // Entry i (from 0) is 120 + 10i, so the values run from 120 for the first level up to 260
        // for the fifteenth.
        game.levelTimings = Enumerable.Range(0, 15).Select(i => 120 + 10 * i).ToArray();
        game.timeText = Label("Time", canvas);
        game.loading = Obj("Loading", canvas, false);
        game.textGo = Obj("GoText", canvas, false);
        game.cutscene = Obj("Cutscene", null, false);
        game.firedbus = Obj("FiredBus", null, false);
        // The camera's object starts inactive, as does the Controls object below.
        game.Camera = Add<RCC_Camera>("RCCCamera", null, false);
        game.rcccontrols = Obj("Controls", canvas, false);
        var controls = game.rcccontrols.AddComponent<carcontrolbuttonsanim>();
        controls.HandBrakeSound = Add<AudioSource>("HandBrakeSound", game.rcccontrols);
        foreach (var button in new[] { "RaceButton", "BrakeButton", "LeftButton", "RightButton", "HandBrake", "AllButtons" })
            Obj(button, game.rcccontrols);
        // Select(Bus) calls Bus with 1 to 4, giving four bus prefabs stored as their car
        // controllers.
        game.selectableVehicles = Enumerable.Range(1, 4).Select(Bus).ToArray();

        var objectives = Add<Objectives>("Objectives");
        objectives.gameManager = game;
        objectives.FreeModeDialogue = Obj("FreeModeDialogue", canvas, false);
        objectives.ObjectiveDialogue = Obj("ObjectiveDialogue", canvas, false);
        objectives.ObjextiveText = Label("ObjectiveText", objectives.ObjectiveDialogue);
        objectives.ObjectiveTexts = Enumerable.Range(1, 15).Select(i => "Level " + i + ": pick up the tourists and drop them at their hotel in time").ToArray();
        var pause = Add<PauseScript>("PauseScript");
        pause.gameManager = game;
        pause.PauseDialogue = Obj("PauseDialogue", canvas, false);
        Add<CheckPoint_Respawn>("Respawn").gameManager = game;
        var watch = Add<stopWatch>("FuelGauge", canvas);
        watch.gameManager = game;
        game.StopWatch = watch;
        watch.FuelBar = Bar("FuelBar", watch.gameObject);
        watch.OilReservedLight = Obj("ReserveLight", watch.gameObject, false);
        watch.TimeoutSound = Add<AudioSource>("ReserveSound", watch.gameObject);

        // MainCamera, AnimatedCamera and the three progress bars are made once here and shared by
        // all fifteen levels.
        var mainCamera = Obj("MainCamera");
        var animatedCamera = Obj("AnimatedCamera", null, false);
        var pickUpBar = Bar("PickUpBar", canvas, false);
        var dropBar = Bar("DropBar", canvas, false);
        var parkBar = Bar("ParkBar", canvas, false);
        // Both arrays hold 15 entries. The loop fills entry i with the object Level(i+1) and its
        // Start transform.
        game.Levels = new GameObject[15];
        game.StartingPositions = new Transform[15];
        for (int i = 0; i < 15; i++)
        {
            // Each level is a root that starts inactive. Components added to its children after
            // they are parented are therefore not reported to Engine as activated.
            var level = game.Levels[i] = Obj("Level" + (i + 1), null, false);
            var start = Obj("Start", level);
            // Levels sit 1000 apart on X, all facing 90 degrees about Y. For example, Level3 (i =
            // 2) starts at (2000, 0, 0).
            start.transform.position = new Vector3(1000 * i, 0, 0);
            start.transform.rotation = Quaternion.Euler(0, 90, 0);
            game.StartingPositions[i] = start.transform;
            // Along adds z to the start's world position along world Z, not along the start's
            // facing. For Level3, Along(100) is (2000, 0, 100).
            Vector3 Along(float z) => start.transform.position + new Vector3(0, 0, z);

            // Order along each road by Z offset: PassengerStop 90, PickUp 100, tourists 110,
            // TrafficSwitch 150, CheckPoint 200, Water 250, traffic cars 300 to 340, TrafficZone
            // 350, DropOff 400, HotelDoor 420, Hotel 430, Parking 500, FinishLine 600.
            var pickUp = Zone<PicUpScript2>("PickUp", level, Along(100));
            pickUp.MainCamera = mainCamera;
            pickUp.Parking = pickUpBar.gameObject;
            pickUp.speed = 0.5f;
            pickUp.GameManagerHandler = game;
            pickUp.Tourists = new List<GameObject>();
            // Three tourists stand 10, 20 and 30 units along X from Along(110). Each has a
            // disabled Animator, plus a MoveScript and a LookAtScript tied to this level's pickup
            // zone, and each joins that zone's Tourists list.
            for (int t = 1; t <= 3; t++)
            {
                var tourist = Obj("Tourist" + t, level);
                tourist.transform.position = Along(110) + new Vector3(10 * t, 0, 0);
                tourist.AddComponent<Animator>().enabled = false;
                var walk = tourist.AddComponent<MoveScript>();
                walk.PicUpScript2Handler = pickUp;
                walk.speed = 1.5f;
                var look = tourist.AddComponent<LookAtScript>();
                look.PicUpScript2Handler = pickUp;
                look.GameManagerHandler = game;
                pickUp.Tourists.Add(tourist);
            }
            Obj("PickUpMarker", pickUp.gameObject);
            // Destination and the drop arrow start hidden, while the pickup dot, pickup arrow and
            // start arrow are shown.
            pickUp.destination = Obj("Destination", level, false);
            pickUp.pickupDot = Obj("PickUpDot", level);
            pickUp.StopSound = Add<AudioSource>("StopSound", level);
            pickUp.CurrentArrow = Obj("PickUpArrow", level);
            pickUp.NextArrow = Obj("DropArrow", level, false);
            pickUp.PreviousArrow = Obj("StartArrow", level);

            var drop = Zone<TouristDropScript>("DropOff", level, Along(400));
            drop.Parking = dropBar.gameObject;
            drop.MainCamera = mainCamera;
            drop.GameManagerHandler = game;
            // The drop zone's three passengers are separate hidden objects, Passenger1 to
            // Passenger3, not the tourists above. The level's StopSound is shared with the pickup
            // zone.
            drop.Tourists = Many("Passenger", 3, level, false).ToList();
            drop.StopSound = pickUp.StopSound;
            drop.lookAt = Obj("Hotel", level);
            drop.lookAt.transform.position = Along(430);
            drop.target = Obj("HotelDoor", level);
            drop.target.transform.position = Along(420);
            Obj("DropMarker", drop.gameObject);

            var park = Zone<PickUpScript>("Parking", level, Along(500));
            park.MainCamera = mainCamera;
            park.Animatedcamera = animatedCamera;
            park.Parking = parkBar.gameObject;
            park.GameManagerHandler = game;
            park.speed = 0.5f;

            Zone<PessengerTrigerScript>("PassengerStop", level, Along(90));
            Zone<fellIntoWater>("Water", level, Along(250)).gameManager = game;
            var checkPoint = Zone<GetCheckPoint>("CheckPoint", level, Along(200));
            // The checkpoint also gets a MeshRenderer, enabled by default.
            checkPoint.gameObject.AddComponent<MeshRenderer>();
            var finish = Zone<finishingline>("FinishLine", level, Along(600));
            finish.gameManager = game;
            finish.Flames = Obj("Flames", finish.gameObject, false);
            finish.FinishCamera1 = Obj("FinishCamera", finish.gameObject, false);

            // Traffic1 starts shown and holds TrafficCar1 and TrafficCar2. Traffic2 starts hidden
            // and holds TrafficCar3. Traffic3 starts hidden and stays empty. TrafficSwitch gets
            // the first two groups, and TrafficZone gets the third, with Traffic2 as trafficOff.
            var traffic1 = Obj("Traffic1", level);
            var traffic2 = Obj("Traffic2", level, false);
            var traffic3 = Obj("Traffic3", level, false);
            Car<TrafficMovementHandler>("TrafficCar1", traffic1, Along(300));
            Car<TraficMoveCarHandler>("TrafficCar2", traffic1, Along(320));
            Car<trafficcarScript>("TrafficCar3", traffic2, Along(340));
            var swap = Zone<TraficActive>("TrafficSwitch", level, Along(150));
            swap.Traffic1 = traffic1;
            swap.Traffic2 = traffic2;
            var zone = Zone<TrafficScript>("TrafficZone", level, Along(350));
            zone.traffic = traffic3;
            zone.trafficOff = traffic2;
        }
    }

    /// <summary>
    /// Each zone gets a BoxCollider besides its script and is then placed. Every parent used here
    /// stays at the origin unrotated, so the position given is both world and local.
    /// </summary>
    static T Zone<T>(string name, GameObject level, Vector3 position) where T : MonoBehaviour, new()
    {
        var zone = Add<T>(name, level);
        zone.gameObject.AddComponent<BoxCollider>();
        zone.transform.position = position;
        return zone;
    }

    /// <summary>
    /// A traffic car is a zone with a splineMove, plus a Wheels child holding five Wheel objects
    /// whose Animations are already playing.
    /// </summary>
    static void Car<T>(string name, GameObject group, Vector3 position) where T : MonoBehaviour, new()
    {
        var car = Zone<T>(name, group, position);
        car.gameObject.AddComponent<SWS.splineMove>();
        var wheels = Obj("Wheels", car.gameObject);
        foreach (var wheel in Many("Wheel", 5, wheels, true)) wheel.AddComponent<Animation>().Play();
    }

    /// <summary>A bus prefab: root tagged TukTuk, children 8 to 12 that the scripts use by index, its sounds and a Player body.</summary>
    static RCC_CarControllerV3 Bus(int number)
    {
        var bus = Engine.Prefab("Bus" + number);
        bus.tag = "TukTuk";
        bus.AddComponent<Rigidbody>();
        bus.AddComponent<BoxCollider>();
        // Children are made in index order: Part0 to Part7, then Door at index 8, then Part9 to
        // Part12. The test i < 9 shows indices 0 to 8 and hides 9 to 12. All Audio Sources and
        // Body follow at indices 13 and 14.
        for (int i = 0; i < 13; i++) Obj(i == 8 ? "Door" : "Part" + i, bus, i < 9);
        Add<AudioSource>("All Audio Sources", bus).Play();
        var body = Obj("Body", bus);
        // Body carries the Player tag and its own collider, apart from the root's TukTuk tag and
        // collider.
        body.tag = "Player";
        body.AddComponent<BoxCollider>();
        return bus.AddComponent<RCC_CarControllerV3>();
    }
}
