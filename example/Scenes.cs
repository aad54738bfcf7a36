using System.Linq;
using EVP;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The four scenes that the scripts load by name, built in code as their scene files would hold
/// them: the objects, the fields that the scripts read and the inspector's wiring of the taps.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        Engine.Scenes["MainMenu"] = BuildMainMenu;
        Engine.Scenes["LevelSelection"] = BuildLevelSelection;
        Engine.Scenes["Loading"] = BuildLoading;
        Engine.Scenes["GamePlay"] = BuildGamePlay;
    }

    static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        var o = new GameObject(name);
        o.transform.parent = parent?.transform;
        o.SetActive(active);
        return o;
    }

    static T Add<T>(string name, GameObject parent, bool active = true) where T : Component, new() => Obj(name, parent, active).AddComponent<T>();

    static Button Btn(string name, GameObject parent, UnityAction click = null, bool active = true)
    {
        Button button = Add<Button>(name, parent, active);
        button.gameObject.AddComponent<Image>();
        if (click != null) button.onClick.AddListener(click);
        return button;
    }

    /// <summary>A held button: pointer down and pointer up through an EventTrigger.</summary>
    static Button Pedal(string name, GameObject parent, UnityAction down, UnityAction up, bool active = true)
    {
        Button button = Btn(name, parent, null, active);
        EventTrigger trigger = button.gameObject.AddComponent<EventTrigger>();
        trigger.pointerDown.AddListener(down);
        trigger.pointerUp.AddListener(up);
        return button;
    }

    static Slider Sld(string name, GameObject parent, UnityAction changed, bool active = true)
    {
        Slider slider = Add<Slider>(name, parent, active);
        slider.onValueChanged.AddListener(value => changed());
        return slider;
    }

    static Sprite[] OffOn(string name) => new[] { new Sprite { name = name + "Off" }, new Sprite { name = name + "On" } };

    static void BuildMainMenu()
    {
        MainMenuUI ui = Add<MainMenuUI>("Canvas", null);
        GameObject menu = Obj("MainMenuPanel", ui.gameObject, false), setting = Obj("SettingPanel", ui.gameObject, false), exit = Obj("ExitPanel", ui.gameObject, false);
        ui.Panels = new[] { menu, setting, exit };
        ui.MMenu = new MainMenu { PlayGame = Btn("Play", menu), RateUs = Btn("RateUs", menu), Exit = Btn("Exit", menu), Setting = Btn("Setting", menu) };
        ui.SGame = new Setting
        {
            Buttons = Btn("Buttons", setting, () => ui.ChangeControls(1)),
            Steering = Btn("Steering", setting, () => ui.ChangeControls(2)),
            Tilt = Btn("Tilt", setting, () => ui.ChangeControls(3)),
            ButtonsSprite = OffOn("Buttons"), SteeringSprite = OffOn("Steering"), TiltSprite = OffOn("Tilt"),
            MoreApps = Btn("MoreApps", setting), Restore = Btn("Restore", setting), RemoveAds = Btn("RemoveAds", setting), CloseSetting = Btn("CloseSetting", setting)
        };
        ui.EGame = new Exit { Dismiss = Btn("Dismiss", exit), ExitButton = Btn("ExitButton", exit) };
        MainMenuSoundManager sound = Add<MainMenuSoundManager>("SoundManager", null);
        Add<AudioSource>("MusicSource", sound.gameObject);
        sound.Music = Sld("Music", setting, sound.OnValueChangeMusic);
        sound.Sound = Sld("Sound", setting, sound.OnValueChangeSound);
    }

    static void BuildLevelSelection()
    {
        LevelSelectionUI ui = Add<LevelSelectionUI>("Canvas", null);
        ui.LevelSelectionButtons = new Button[10];
        ui.LockedImages = new Image[10];
        ui.RewardedVideoButtons = new Button[10];
        for (int i = 0; i < 10; i++)
        {
            int index = i;
            ui.LevelSelectionButtons[i] = Btn("Level" + (i + 1), ui.gameObject, () => ui.LevelSelectionClicked(index));
            ui.LockedImages[i] = Add<Image>("Lock" + (i + 1), ui.LevelSelectionButtons[i].gameObject);
            ui.RewardedVideoButtons[i] = Btn("Video" + (i + 1), ui.gameObject, ui.RewardedVideo);
        }
        ui.Back = Btn("Back", ui.gameObject);
        Add<AudioSource>("MusicSource", Add<SoundManagerLevelSelection>("SoundManager", null).gameObject);
    }

    static void BuildLoading()
    {
        LoadingUI ui = Add<LoadingUI>("Canvas", null);
        ui.LoadingBar = Add<Image>("LoadingBar", ui.gameObject);
        Add<RotateWheelsLoading>("Wheel", null);
    }

    static void BuildGamePlay()
    {
        GameObject camera = Obj("Main Camera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.AddComponent<VehicleCameraController>();
        GameObject miniMap = Obj("MiniMap");
        Add<bl_MiniMap>("MiniMapCamera", miniMap);
        VehicleManager vehicles = Add<VehicleManager>("VehicleManager", null);

        GamePlayUIManager ui = Add<GamePlayUIManager>("GamePlayUI", null);
        string[] panels = { "ObjectivePanel", "GamePlayPanel", "LevelCompletePanel", "TimesUpPanel", "PausePanel", "AllLevelsCompletePanel", "WatchVideoPanel", "RateUsPanel" };
        ui.Panels = panels.Select(name => Obj(name, ui.gameObject, false)).ToArray();
        GameObject[] p = ui.Panels;
        p[0].AddComponent<ObjectivePanelScript>();
        ui.OPanel = new Objective { ObjectiveText = Add<Text>("ObjectiveText", p[0]), Ok = Btn("Ok", p[0]) };
        ui.GPlay = new GamePlay
        {
            TimerText = Add<Text>("Timer", p[1]), Pause = Btn("Pause", p[1]),
            Left = Pedal("Left", p[1], vehicles.TurnLeftDown, vehicles.TurnLeftUp),
            Right = Pedal("Right", p[1], vehicles.TurnRightDown, vehicles.TurnRightUp),
            Steering = Add<Image>("Steering", p[1], false)
        };
        ui.GPlay.Steering.gameObject.AddComponent<SteeringWheel>();
        Button forward = Pedal("Forward", p[1], vehicles.ForwardDown, vehicles.ForwardUp);
        Button back = Pedal("Back", p[1], vehicles.ReverseDown, vehicles.ReverseUp, false);
        Button brake = Pedal("Brake", p[1], vehicles.BrakeDown, vehicles.BrakeUp);
        Button gearBox = Btn("GearBox", p[1]);
        GearBoxScript gears = gearBox.gameObject.AddComponent<GearBoxScript>();
        gears.GearBox = gearBox;
        gears.Forward = forward;
        gears.Back = back;
        gears.Drive = new Sprite { name = "Drive" };
        gears.Reverse = new Sprite { name = "Reverse" };
        Image joyStick = Add<Image>("JoyStick", p[1], false);
        Slider lifterSlider = Add<Slider>("ForkLifterSlider", p[1], false);
        ControlSettingsScript controls = p[1].AddComponent<ControlSettingsScript>();
        controls.Left = ui.GPlay.Left;
        controls.Right = ui.GPlay.Right;
        controls.ForkLifterSlider = lifterSlider;
        controls.JoyStick = joyStick;
        controls.Forward = forward;
        controls.Brake = brake;
        controls.GearBox = gearBox;
        controls.VManager = vehicles;
        ui.LComplete = new LevelComplete
        {
            Next = Btn("Next", p[2]), Restart = Btn("Restart", p[2]), Home = Btn("Home", p[2]), RateUs = Btn("RateUs", p[2]),
            RemoveAds = Btn("RemoveAds", p[2]), Time = Add<Text>("Time", p[2]), Cash = Add<Text>("Cash", p[2])
        };
        ui.TUp = new TimesUp { Home = Btn("Home", p[3]), RateUs = Btn("RateUs", p[3]), Restart = Btn("Restart", p[3]), RemoveAds = Btn("RemoveAds", p[3]) };
        ui.PGame = new Pause
        {
            Resume = Btn("Resume", p[4]), Home = Btn("Home", p[4]), Restart = Btn("Restart", p[4]),
            Buttons = Btn("Buttons", p[4], () => ui.ChangeControls(1)),
            Steering = Btn("Steering", p[4], () => ui.ChangeControls(2)),
            Tilt = Btn("Tilt", p[4], () => ui.ChangeControls(3)),
            ButtonsSprite = OffOn("Buttons"), SteeringSprite = OffOn("Steering"), TiltSprite = OffOn("Tilt")
        };
        ui.AllLC = new AllLevelsComplete { Home = Btn("Home", p[5]), RateUs = Btn("RateUs", p[5]) };
        ui.WVideo = new WatchVideo { WatchVideoButton = Btn("WatchVideo", p[6]), Close = Btn("Close", p[6]) };
        ui.RUs = new RateUs { Yes = Btn("Yes", p[7]), No = Btn("No", p[7]) };
        ui.ObjectiveAds = Obj("ObjectiveAds", ui.gameObject, false);

        // The vehicles in index order; each has a Rigidbody and a first child as camera point.
        GameObject Vehicle(string name, string tag)
        {
            GameObject vehicle = Obj(name, vehicles.gameObject, false);
            vehicle.tag = tag;
            vehicle.AddComponent<Rigidbody>();
            Obj("CameraPoint", vehicle);
            return vehicle;
        }
        void Driven(GameObject vehicle)
        {
            vehicle.AddComponent<VehicleController>();
            vehicle.AddComponent<GUIEdyInput>().SteeringImage = ui.GPlay.Steering.gameObject;
            TruckControls truckControls = vehicle.AddComponent<TruckControls>();
            truckControls.Forward = forward;
            truckControls.Brake = brake;
            truckControls.Left = ui.GPlay.Left;
            truckControls.Right = ui.GPlay.Right;
            truckControls.GearBox = gearBox;
            truckControls.Steering = ui.GPlay.Steering;
        }
        void Heavy(GameObject vehicle)
        {
            Driven(vehicle);
            vehicle.AddComponent<VehicleAudio>();
            Add<Collider>("Collider", Obj("Body", vehicle)).gameObject.tag = "Truck";
        }
        GameObject car = Vehicle("Car", "Player");
        car.AddComponent<Collider>();
        Driven(car);
        Heavy(Vehicle("Truck", "Untagged"));
        Vehicle("Van", "Player");
        ThreePersonControlInput walker = Vehicle("Character", "Player").AddComponent<ThreePersonControlInput>();
        walker.JoyStick = joyStick;
        walker.Forward = forward;
        walker.Left = ui.GPlay.Left;
        walker.Right = ui.GPlay.Right;
        walker.GearBox = gearBox;
        walker.Brake = brake;
        GameObject forkLifter = Vehicle("ForkLifter", "ForkLifter");
        Heavy(forkLifter);
        forkLifter.AddComponent<ForkLifterControls>().ForkLifterSlider = lifterSlider;
        ForkLifterLoadGifts gifts = forkLifter.AddComponent<ForkLifterLoadGifts>();
        ForkLifterController fork = Add<ForkLifterController>("Fork", forkLifter);
        fork.transform.localPosition = new Vector3(0f, 0f, 1.5f);
        fork.LifterSlider = lifterSlider;
        lifterSlider.onValueChanged.AddListener(value => fork.ChangePosition());
        GameObject gift = Obj("Gift", fork.gameObject);
        gift.transform.localPosition = new Vector3(0f, 0f, 0.5f);
        Collider giftCollider = Add<Collider>("GiftCollider", gift);
        giftCollider.gameObject.tag = "Gift";
        giftCollider.radius = 0.5f;

        LevelManager levels = Add<LevelManager>("LevelManager", null);
        levels.MiniMap = miniMap;
        levels.VManager = vehicles;
        levels.UIManager = ui;
        ui.LManager = levels;
        for (int i = 0; i < 10; i++)
        {
            // Stages: the truck to a spot, then the car to the marker; Level3 begins with the
            // forklift, Level9's forklift carries the gift in place of the truck.
            int[] stages = i == 2 ? new[] { 4, 1, 0 } : i == 8 ? new[] { 4, 0 } : new[] { 1, 0 };
            LevelScript level = Add<LevelScript>("Level" + (i + 1), levels.gameObject, false);
            level.LevelVehicles = stages;
            level.Objective = stages.Select(v => v == 0 ? "Drive the car to the marker" : v == 1 ? "Park the truck in its spot"
                : i == 8 ? "Carry the gift to the drop with the forklift" : "Park the forklift in its spot").ToArray();
            level.LevelTime = 60f;
            level.EndAnimationTime = 2f;
            GameObject pointers = Obj("ParkingPointers", level.gameObject), starts = Obj("StartPositions", level.gameObject);
            level.EndAnimationObject = Obj("EndAnimation", level.gameObject, false);
            level.DecorationObject = Obj("Decoration", level.gameObject, false);
            if (i == 2) gifts.Level3Truck = Obj("Level3Truck", level.gameObject, false);
            for (int s = 0; s < stages.Length; s++)
            {
                GameObject pointer = Obj("Pointer" + (s + 1), pointers, false);
                pointer.transform.localPosition = new Vector3(10f * s, 0f, 10f);
                Obj("Start" + (s + 1), starts).transform.localPosition = new Vector3(10f * s, 0f, -20f);
                bool last = s == stages.Length - 1, drop = i == 8 && s == 0;
                Collider trigger = Add<Collider>(last ? "Marker" : drop ? "Drop" : "Spot", pointer);
                trigger.isTrigger = true;
                trigger.radius = 2f;
                trigger.gameObject.AddComponent<bl_MiniMapItem>();
                if (last)
                {
                    ParkingPointerRotation marker = trigger.gameObject.AddComponent<ParkingPointerRotation>();
                    marker.Audio = trigger.gameObject.AddComponent<AudioSource>();
                    marker.JollyLaugh = new AudioClip { name = "JollyLaugh" };
                }
                else if (drop) trigger.gameObject.AddComponent<Level9ForkLifterTriggerScript>().ActivateObject = Obj("GiftStack", level.gameObject, false);
                else trigger.gameObject.AddComponent<ParkingPositionPointerScript>();
            }
        }

        SoundManagerGameplay sound = Add<SoundManagerGameplay>("SoundManager", null);
        Add<AudioSource>("MusicSource", sound.gameObject);
        sound.VManager = vehicles;
        sound.Music = Sld("Music", p[4], sound.OnValueChangeMusic);
        sound.Sound = Sld("Sound", p[4], sound.OnValueChangeSound);
    }
}
