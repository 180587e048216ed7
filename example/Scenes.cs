/*
 * Builds each scene's contents in code. Register hands each builder to Host.Register under its
 * scene name. Each builder makes GameObjects through the Make, Add and Label helpers, then links
 * the game's components by filling their public fields; some objects go to Host.MakePrefab.
 * MainMenu passes its canvas and loading panel to VehicleShop. GamePlay builds the shared Props
 * once and passes its extinguisher pick-up and a smoke prefab into each of 30 Level calls. Blank
 * fills only clip and sprite fields that are still null, so in every builder it comes after the
 * fields that get real values.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using EngineHost;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// The engine's part of the three scenes: each method creates the objects that the game's scripts
/// look up or are handed, with the names and tags they check, and sets the scripts' public fields
/// as the scene file would. Sprites, clips and materials are blank named assets.
/// </summary>
public static class Scenes
{
    /// <summary>Registers the scenes in build order: Splash 0, MainMenu 1, GamePlay 2.</summary>
    public static void Register()
    {
        Host.Register("Splash", Splash);
        Host.Register("MainMenu", MainMenu);
        Host.Register("GamePlay", GamePlay);
    }

    public static void Splash()
    {
        Sound();
        Add<AdsManager>("AdsManager");
        var canvas = Make("Canvas");
        var splash = Add<SplashUI>("SplashUI", canvas);
        splash.hideObj = new[] { Make("Logo", canvas), Make("TapToStart", canvas) };
        splash.Loading_txt = Label("Loading_txt", canvas);
    }

    public static void MainMenu()
    {
        Sound();
        var canvas = Make("Canvas");
        var menu = Add<UIController>("MainMenuUI", canvas);
        // Both canvas fields point at the one canvas this scene has.
        menu.Canvas_ = canvas;
        menu.maincanvas = canvas;
        menu.totalCash = Label("TotalCash", menu.gameObject);
        menu.totalScore = Label("TotalScore", menu.gameObject);
        // The three mission-mode tweens sit 100 units apart on y; for i = 2 the tween runs from
        // (0, -200, 0) to (-600, -200, 0). Tween's playing defaults to false, so each starts
        // disabled.
        menu.missionModeAnim = new TweenPosition[3];
        for (int i = 0; i < 3; i++)
            menu.missionModeAnim[i] = Tween<TweenPosition>(Make("MissionMode_" + (i + 1), menu.gameObject),
                new Vector3(0, -100 * i, 0), new Vector3(-600, -100 * i, 0));
        // With a null parent and prefab true, this Store sits at the scene root and is handed to
        // Host.MakePrefab. Its object is what storeUI holds.
        menu.storeUI = StorePanel("Store", null, true).gameObject;
        var cash = Add<PopUp>("FreeCash");
        cash.title_txt = Label("Title", cash.gameObject);
        cash.msg_txt = Label("Message", cash.gameObject);
        cash.btn_txt = Label("ButtonText", cash.gameObject);
        // MakePrefab is called only after the Title, Message and ButtonText labels are under the
        // FreeCash object.
        Host.MakePrefab(cash.gameObject);
        menu.freeCash = cash.gameObject;
        menu.moreGames = Make("MoreGamesPopUp", canvas, false);

        // The loading panel starts inactive. The same object later goes to LevelSelection and
        // VehicleSelection, so both screens share one panel.
        var loading = Add<Loading_>("LoadingPanel", canvas, false);
        loading.ProgressBarPanel = Make("ProgressBarPanel", loading.gameObject);
        loading.ProgressBarSlider = Add<Image>("ProgressBar", loading.ProgressBarPanel);
        // Starts the progress bar empty.
        loading.ProgressBarSlider.fillAmount = 0;
        loading.continueBtn = Make("ContinueBtn", loading.gameObject, false);
        loading.levelNo = Label("LevelNo", loading.gameObject);

        var levels = Add<LevelSelection>("LevelSelection", canvas);
        levels.LevelUIPanel = Make("LevelUIPanel", canvas);
        // levelList and levelwiseStars are parallel arrays: index i holds button Level_(i+1) and
        // that button's three star children.
        levels.levelList = new GameObject[10];
        levels.levelwiseStars = new LevelSelection.Stars[10];
        for (int i = 0; i < 10; i++)
        {
            var button = Make("Level_" + (i + 1), levels.LevelUIPanel);
            button.AddComponent<Button>();
            button.AddComponent<Image>();
            levels.levelList[i] = button;
            levels.levelwiseStars[i] = new LevelSelection.Stars
            {
                name = button.name,
                totalStar = new[] { Make("Star_1", button), Make("Star_2", button), Make("Star_3", button) }
            };
        }
        // Only four sprites are made, LevelSprite_0 to LevelSprite_3.
        levels.LevelImgList = Assets<Sprite>("LevelSprite_", 4);
        // The objective text starts inactive and is stored as its GameObject in a one-element
        // array.
        levels.totalObjectivesList = new[] { Label("ObjectiveText", levels.LevelUIPanel, false).gameObject };
        levels.playBtn = Make("PlayBtn", levels.LevelUIPanel, false);
        levels.loadingPanel = loading.gameObject;
        levels.MsgPopUp = Make("LevelMsgPopUp", canvas, false);

        var options = Add<OptionsUIController>("Settings", canvas);
        options.music_Img = Add<Image>("Music", options.gameObject);
        options.sound_Img = Add<Image>("Sound", options.gameObject);
        options.tilt_Img = Add<Image>("Tilt", options.gameObject);
        options.button_Img = Add<Image>("Buttons", options.gameObject);
        // The four Image fields are set first. Blank only touches AudioClip and Sprite fields that
        // are still null.
        Blank(options);
        Blank(Add<QuitUIController>("Quit", canvas));

        // Runs after the loading panel exists, because the vehicle shop is handed that same panel.
        VehicleShop(canvas, loading.gameObject);
    }

    static void VehicleShop(GameObject canvas, GameObject loadingPanel)
    {
        var shopUI = Make("VehicleSelectionUI", canvas);
        var shop = Add<VehicleSelection>("VehicleSelection", canvas);
        shop.vehicleSelection_UI = shopUI;
        shop.loadingPanel = loadingPanel;
        shop.carsPanel = Make("CarsPanel", shopUI);
        shop.MsgPopUp = Make("NoEnergyPopUp", shopUI, false);
        shop.EnergyMsg = Label("EnergyMsg", shop.MsgPopUp);
        // A bare GameObject named MainCamera, with no camera component added here.
        shop.mainCam = Make("MainCamera");
        // The garage model sits at the scene root and rotates its own transform. The five vehicles
        // become its children.
        var garage = Add<CharacterRotation>("MenuModel");
        garage.target = garage.transform;
        // Four parallel arrays of five; index i belongs to Vehicle_i. These names count from 0,
        // unlike the Level_ buttons, which count from 1.
        shop.vehicleList = new GameObject[5];
        shop.vehicleBodyList = new GameObject[5];
        shop.StatsList = new GameObject[5];
        shop.vehicle_LowerLockList = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            var vehicle = Make("Vehicle_" + i, garage.gameObject);
            var stickers = vehicle.AddComponent<Stickers>();
            stickers.stickersList = new[] { Add<MeshRenderer>("Sticker_1", vehicle), Add<MeshRenderer>("Sticker_2", vehicle) };
            // Each vehicle gets its own pair of materials, StickerMaterial_0 and
            // StickerMaterial_1.
            stickers.matList = Assets<Material>("StickerMaterial_", 2);
            shop.vehicleList[i] = vehicle;
            shop.vehicleBodyList[i] = Make("Body", vehicle);
            // Each body gets its own material, named by index, e.g. BodyMaterial_3 for i = 3.
            shop.vehicleBodyList[i].AddComponent<MeshRenderer>().material = new Material { name = "BodyMaterial_" + i };
            shop.StatsList[i] = Make("Stats_" + i, shop.carsPanel);
            shop.vehicle_LowerLockList[i] = Make("VehicleLock_" + i, shop.carsPanel);
        }
        shop.vehicleColorList = new[]
        {
            new Color(1, 0, 0), new Color(0, 0, 1), new Color(0, 1, 0), new Color(1, 1, 0), new Color(0, 0, 0), new Color(1, 1, 1)
        };
        // Both arrays are sized from the colour list, so each of the six colours gets a Color_i
        // button with a ColorLock_i child.
        shop.ColorBtnList = new GameObject[shop.vehicleColorList.Length];
        shop.ColorList = new GameObject[shop.vehicleColorList.Length];
        for (int i = 0; i < shop.ColorList.Length; i++)
        {
            shop.ColorList[i] = Make("Color_" + i, shop.carsPanel);
            shop.ColorList[i].AddComponent<Button>();
            shop.ColorBtnList[i] = Make("ColorLock_" + i, shop.ColorList[i]);
        }
        shop.vehicle_CenterLock = Make("CenterLock", shop.carsPanel);
        shop.buyBtn = Make("BuyBtn", shop.carsPanel);
        shop.continueBtn = Make("ContinueBtn", shop.carsPanel);
        // Of the three panel buttons, only the continue button gets a Button component here.
        shop.continueBtn.AddComponent<Button>();
        shop.vehicleBuy_txt = Label("Price", shop.buyBtn);

        var purchase = Add<PurchasingPopUp>("PurchasingPopUp", canvas, false);
        purchase.title = Label("Title", purchase.gameObject);
        purchase.msg = Label("Message", purchase.gameObject);
        purchase.noBtn = Make("NoBtn", purchase.gameObject);
        purchase.yesBtn = Make("YesBtn", purchase.gameObject);
        purchase.backBtn = Make("BackBtn", purchase.gameObject);
        purchase.storeBtn = Make("StoreBtn", purchase.gameObject);
        // This second Store lives under the canvas, starts inactive and is not made a prefab,
        // unlike the menu's root Store.
        purchase.storePop = StorePanel("StorePopUp", canvas, false).gameObject;
        shop.purchasingPopUp = purchase.gameObject;
    }

    public static void GamePlay()
    {
        Sound();
        // The camera object is bare until LevelManager setup adds a Skybox to it.
        var cam = Make("MainCamera");
        var light = Add<Light>("DirectionalLight");
        var canvas = Make("GameCanvas");

        // The player sits at the scene root with the tag Player.
        var player = Make("FireFighter", null, true, "Player");
        var hero = player.AddComponent<FireFighterCharacter>();
        hero.fireFighterAnimator = player.AddComponent<Animator>();
        // The agent is added but switched off.
        player.AddComponent<NavMeshAgent>().enabled = false;
        player.AddComponent<Rigidbody>();
        player.AddComponent<BoxCollider>();
        hero.myJoystick = Add<ETCJoystick>("Joystick", canvas);
        // The order fixes the indices used below: 0 axe, 1 extinguisher, 2 hose, 3 door key.
        hero.modelObjectsList = new[]
        {
            Make("AxeModel", player), Make("FireExtinguisherModel", player), Make("HoseModel", player), Make("DoorKeyModel", player)
        };
        // The AxeBlade and KeyBit colliders hang under model 0 and model 3 and carry the tags Axe
        // and DoorKey.
        var axe = Add<BoxCollider>("AxeBlade", hero.modelObjectsList[0], true, "Axe");
        var key = Add<BoxCollider>("KeyBit", hero.modelObjectsList[3], true, "DoorKey");
        // Both tool colliders start off; UIManager gets them in the order axe, key.
        axe.enabled = key.enabled = false;
        hero.fire_extingusher = hero.modelObjectsList[1];
        // The water spray is an inactive child of the extinguisher model, tagged WaterParticle.
        // UIManager receives this same object as its smokeParticles.
        hero.smokeParticles = Add<ParticleSystem>("WaterSpray", hero.fire_extingusher, false, "WaterParticle").gameObject;
        hero.fireIdlePos = Place(Make("FireIdlePos", player), new Vector3(0.3f, 1, 0.2f), new Vector3(0, 0, 0));
        // The running hold point sits higher and further forward than the idle one, (0.3, 1.2,
        // 0.5) against (0.3, 1, 0.2), and is tilted 30 degrees about X.
        hero.fireRunPos = Place(Make("FireRunPos", player), new Vector3(0.3f, 1.2f, 0.5f), new Vector3(30, 0, 0));
        hero.starParticlesEffect = Add<ParticleSystem>("StarParticles").gameObject;
        // The star effect becomes a prefab, and the same object is given to PlayerController
        // below.
        Host.MakePrefab(hero.starParticlesEffect);
        hero.ListToHidePlaySceneAnim = new[] { hero.myJoystick.gameObject };
        var control = player.AddComponent<PlayerController>();
        control.starParticlesEffect = hero.starParticlesEffect;
        control.arrowPointer = Make("PlayerArrow", player);
        // The model field is the player object itself, not a child.
        control.fireFighterModel = player;

        var ui = Add<UIManager>("UIManager", canvas);
        ui.canvas = canvas;
        ui.mainCam = cam;
        ui.FireFighterPlayer = player;
        ui.smokeParticles = hero.smokeParticles;
        ui.ToolsColliderList = new[] { axe, key };
        ui.playerHealth = Add<Image>("HealthBar", canvas);
        var fader = Add<ScreenFaderSB>("ScreenFader", canvas);
        fader.FaderImage = fader.gameObject.AddComponent<Image>();
        // The fader starts as fully transparent black (alpha 0).
        fader.FaderImage.color = new Color(0, 0, 0, 0);
        var over = Add<GameOverUI>("GameOverPanel", canvas, false);
        // The game-over and level-complete panels both get this same fader object.
        over.screenFader = fader.gameObject;
        ui.gameOver = over.gameObject;
        ui.levelComplete = LevelCompletePanel(canvas, fader.gameObject);
        ui.pause = Add<BaseUI>("PausePanel", canvas, false).gameObject;
        ui.taskTimerPanel = Make("TaskTimerPanel", canvas, false);
        ui.gameTotalTask_txt = Label("TotalTasks", ui.taskTimerPanel);
        ui.eachTaskTimer_txt = Label("TaskTimer", ui.taskTimerPanel);
        // The task panel's tween runs from y 400 to y 200 and starts disabled.
        ui.taskDesPanel = Tween<TweenPosition>(Make("TaskDescriptionPanel", canvas), new Vector3(0, 400, 0), new Vector3(0, 200, 0));
        ui.msgTaskDoing = Label("TaskText", ui.taskDesPanel.gameObject);
        ui.storeUI = StorePanel("StorePanel", canvas, false).gameObject;
        // The button order here is extinguisher, axe, key. The inventory slots below use axe,
        // extinguisher, key.
        ui.playerControlsBtn = new[]
        {
            Make("FireExtinguisherBtn", canvas, false), Make("AxeBtn", canvas, false), Make("DoorKeyBtn", canvas, false)
        };
        ui.InventoryBtn = Make("InventoryBtn", canvas, false);
        ui.InventoryObjects = new GameObject[3];
        string[] slots = { "Inventory_Axe", "Inventory_FireExtinguisher", "Inventory_DoorKey" };
        // Each slot starts inactive with a non-interactable button. It gets a disabled tween that
        // turns from -90 to 0 degrees about Z, and an inactive Selected child.
        for (int i = 0; i < 3; i++)
        {
            var slot = Make(slots[i], canvas, false);
            slot.AddComponent<Button>().interactable = false;
            Tween<TweenRotation>(slot, new Vector3(0, 0, -90), new Vector3(0, 0, 0));
            Make("Selected", slot, false);
            ui.InventoryObjects[i] = slot;
        }
        var popUp = Add<GenericPopUp_>("GenericPopUp", canvas, false);
        popUp.title = Label("Title", popUp.gameObject);
        popUp.msg = Label("Message", popUp.gameObject);
        popUp.btnText = Label("ButtonText", popUp.gameObject);
        popUp.backBtn = Make("BackBtn", popUp.gameObject);
        ui.crashPopUp = popUp.gameObject;

        // Props must exist before the levels, because each level's follow list starts with its
        // extinguisher pick-up.
        var extinguisher = Props();
        var smoke = Add<ParticleSystem>("Smoke").gameObject;
        // A single smoke prefab is shared by the fire in every level.
        Host.MakePrefab(smoke);
        var manager = Add<LevelManager>("LevelManager");
        // The three skies and three light colours are parallel lists of equal length.
        manager.skyList = Assets<Material>("Sky_", 3);
        manager.lightColorList = new[] { new Color(1, 0.95f, 0.8f), new Color(1, 0.6f, 0.4f), new Color(0.4f, 0.5f, 0.9f) };
        manager.mainCamSkybox = cam.AddComponent<Skybox>();
        manager.directionalLight = light;
        manager.FireFighterModel_Obj = player;
        manager.mainCamera = cam;
        manager.LevelList = new GameObject[30];
        // Level 0 to 29 each get their own inactive root object.
        for (int i = 0; i < 30; i++) manager.LevelList[i] = Level(i, extinguisher, smoke);
    }

    static GameObject LevelCompletePanel(GameObject canvas, GameObject fader)
    {
        // The panel starts inactive, and the game-over panel shares its fader.
        var done = Add<LevelCompleteUI>("LevelCompletePanel", canvas, false);
        done.screenFader = fader;
        done.levelBonus_lbl = Label("LevelBonus", done.gameObject);
        done.starCollectBonus_lbl = Label("StarBonus", done.gameObject);
        done.ringBonus_lbl = Label("RingBonus", done.gameObject);
        done.totalBonus_lbl = Label("TotalBonus", done.gameObject);
        done.doubleBonusBtn = Make("DoubleBonusBtn", done.gameObject);
        var bonus = Add<GameStatePanel>("GameStatePanel", done.gameObject);
        bonus.isLevelClearState = true;
        // Levels 3, 6 and 9 are the lucky levels.
        bonus.luckyLevels = new[] { 3, 6, 9 };
        bonus.ref_BonusText = Label("BonusText", bonus.gameObject);
        bonus.ref_Bonus_btn = Add<Button>("BonusBtn", bonus.gameObject);
        // The bonus button starts non-interactable, with a Locker image under it and an inactive
        // hand pointer beside it.
        bonus.ref_Bonus_btn.interactable = false;
        bonus.ref_HandPointing = Make("HandPointing", bonus.gameObject, false);
        bonus.ref_Locker = Add<Image>("Locker", bonus.ref_Bonus_btn.gameObject);
        bonus.ref_congratsPanel = Make("CongratsPanel", bonus.gameObject, false);
        bonus.ref_bonusMsg = Label("BonusMsg", bonus.ref_congratsPanel);
        bonus.ref_inventory = Add<Image>("Reward", bonus.ref_congratsPanel);
        // The reward sprites are Reward_0 to Reward_2. Blank leaves arrays alone, since it only
        // matches fields of type Sprite or AudioClip.
        bonus.ref_inventorySprites = Assets<Sprite>("Reward_", 3);
        Blank(bonus);
        return done.gameObject;
    }

    /// <summary>The props that the levels share: tool pick-ups, a door, a star, traffic, a task
    /// area and a hurdle. Gives back the extinguisher pick-up, the levels' first target.</summary>
    static GameObject Props()
    {
        var props = Make("Props");
        // The three pick-ups sit in a row at local x 3, 6 and 9, z 5. The extinguisher in the
        // middle is returned.
        Place(Add<BoxCollider>("ToolType_Axe", props).gameObject, new Vector3(3, 0, 5), Vector3.zero);
        var extinguisher = Place(Add<BoxCollider>("ToolType_Fire_Extinguisher", props).gameObject, new Vector3(6, 0, 5), Vector3.zero);
        Place(Add<BoxCollider>("ToolType_DoorKey", props).gameObject, new Vector3(9, 0, 5), Vector3.zero);
        var door = Add<Door>("Door", props);
        // The door's own collider starts off. Its rotation tween (0 to 90 degrees about Y) starts
        // disabled, and the DoorLock child keeps an enabled collider that points back to the door.
        door.gameObject.AddComponent<BoxCollider>().enabled = false;
        door.tweenRotation = Tween<TweenRotation>(door.gameObject, Vector3.zero, new Vector3(0, 90, 0));
        var opener = Add<ToolsOpener>("DoorLock", door.gameObject);
        opener.gameObject.AddComponent<BoxCollider>();
        opener.doorOpener = door;
        // The Star object itself is untagged; only its StarTrigger child carries the tag Star.
        Add<BoxCollider>("StarTrigger", Make("Star", props), true, "Star");

        var path = Make("TrafficPath", props);
        // A 40 by 20 rectangle on the ground, walked in order Waypoint_1 to Waypoint_4.
        var corners = new[] { new Vector3(-20, 0, 30), new Vector3(20, 0, 30), new Vector3(20, 0, 50), new Vector3(-20, 0, 50) };
        var waypoints = new Transform[corners.Length];
        for (int i = 0; i < corners.Length; i++) waypoints[i] = Place(Make("Waypoint_" + (i + 1), path), corners[i], Vector3.zero).transform;
        // The cars start at corners 0 and 3, (-20, 0, 30) and (-20, 0, 50), so they share one loop
        // but start at different corners.
        Car("TrafficCar", props, waypoints, 0);
        Car("TrafficCar_2", props, waypoints, 3);

        // The tag TargetTask and the offset (-5, 0, 10) go on the child, not on TargetTaskArea.
        Add<BoxCollider>("TargetTask", Make("TargetTaskArea", props), true, "TargetTask").transform.localPosition = new Vector3(-5, 0, 10);
        // The rock has no position set, so it keeps its default local position under Props, and
        // carries the tag Hurdles.
        Add<BoxCollider>("Rock", props, true, "Hurdles");
        return extinguisher;
    }

    /// <summary>A traffic car (tag TrafficVehicle, with its own collider) that goes round the path
    /// from waypoint <paramref name="start"/>, with its traffic trigger and its paint.</summary>
    static void Car(string name, GameObject parent, Transform[] waypoints, int start)
    {
        var car = Add<hoMove>(name, parent, true, "TrafficVehicle");
        car.gameObject.AddComponent<BoxCollider>();
        car.waypoints = waypoints;
        // Props and TrafficPath keep their default local positions, so the waypoints keep the
        // world positions made from their local corners.
        car.transform.position = waypoints[start].position;
        var traffic = Add<TrafficController>("TrafficTrigger", car.gameObject);
        traffic.gameObject.AddComponent<BoxCollider>();
        // The trigger is a child with its own collider, and it points back to the car it belongs
        // to.
        traffic.ho_move = car;
        var paint = car.gameObject.AddComponent<CarColorChange>();
        paint.CarColorList = Assets<Material>("CarColor_", 4);
        paint.bodyMesh = Add<MeshRenderer>("CarBody", car.gameObject);
        // The wheel tweens are the only ones in these scenes created playing. Each turns 360
        // degrees about Z over 60 seconds.
        paint.tweenRotaionList = new[]
        {
            Tween<TweenRotation>(Make("Wheel_1", car.gameObject), Vector3.zero, new Vector3(0, 0, 360), true, 60),
            Tween<TweenRotation>(Make("Wheel_2", car.gameObject), Vector3.zero, new Vector3(0, 0, 360), true, 60)
        };
        paint.DisableTime = 5;
    }

    static GameObject Level(int index, GameObject extinguisher, GameObject smoke)
    {
        // The name splits the index into a group of ten and a position. Index 0 gives Level_1_1,
        // 13 gives Level_2_4 and 29 gives Level_3_10. The root starts inactive.
        var go = Make("Level_" + (index / 10 + 1) + "_" + (index % 10 + 1), null, false);
        var level = go.AddComponent<Level>();
        // The start point moves one unit along x per level; index 13 gives (13, 0, -10).
        level.playerPos = Place(Make("PlayerPos", go), new Vector3(index, 0, -10), Vector3.zero).transform;
        level.TaskList = Make("TaskList", go);
        var fire = Add<FireParticleSystem>("Fire", level.TaskList, true, "Fire");
        fire.gameObject.AddComponent<ParticleSystem>();
        fire.gameObject.AddComponent<BoxCollider>();
        // The fire sits 15 ahead under TaskList. That is the same spot as CivilianWalkCentre,
        // since TaskList keeps its default local position.
        fire.transform.localPosition = new Vector3(0, 0, 15);
        fire.smokeParticles = smoke;
        fire.ParentPanel = go;
        fire.isFreeAudience = true;
        fire.AudienceList = new GameObject[2];
        var walkCentre = Place(Make("CivilianWalkCentre", go), new Vector3(0, 0, 15), Vector3.zero).transform;
        for (int i = 0; i < 2; i++)
        {
            var civilian = Make("Civilian_" + (i + 1), go, true, "Civilian");
            // The two civilians stand at (0, 0, 18) and (2, 0, 18). Each gets its index as rand.
            civilian.transform.localPosition = new Vector3(2 * i, 0, 18);
            var move = civilian.AddComponent<CivilianMove>();
            move.Anim = civilian.AddComponent<Animator>();
            move.Agent = civilian.AddComponent<NavMeshAgent>();
            civilian.AddComponent<BoxCollider>();
            move.animString = new[] { "isInjured", "isRunning" };
            move.rand = i;
            move.midPoint = walkCentre;
            fire.AudienceList[i] = civilian;
        }
        level.FinalDestinationPanel = Make("FinalDestinationPanel", go, false);
        // The finish trigger is tagged FinalDestination and sits at z 25 inside a panel that
        // starts inactive.
        var end = Add<BoxCollider>("FinalDestination", level.FinalDestinationPanel, true, "FinalDestination");
        end.transform.localPosition = new Vector3(0, 0, 25);
        // The arrow hovers 3 units above the level's start point.
        level.ArrowPointer = Place(Make("LevelArrow", go), new Vector3(index, 3, -10), Vector3.zero);
        // The follow order is the shared extinguisher pick-up, then this level's fire, then the
        // finish.
        level.targetToFollow = new List<GameObject> { extinguisher, fire.gameObject, end.gameObject };
        return go;
    }

    // ---- helpers ----

    /// <summary>A SoundController with its two sources and clips; every scene has one, and the
    /// first survives the loads.</summary>
    static void Sound()
    {
        var sound = Add<SoundController>("SoundController");
        sound.audio_1 = sound.gameObject.AddComponent<AudioSource>();
        sound.audio_2 = sound.gameObject.AddComponent<AudioSource>();
        Blank(sound);
    }

    static Store StorePanel(string name, GameObject parent, bool prefab)
    {
        var store = Add<Store>(name, parent, prefab);
        store.tweenPos = Tween<TweenPosition>(store.gameObject, new Vector3(0, -800, 0), Vector3.zero);
        if (prefab) Host.MakePrefab(store.gameObject);
        return store;
    }

    /// <summary>
    /// The tag is set before parenting and activation. A null parent leaves the object at the scene
    /// root. SetParent with false keeps the local transform, so later local positions are relative
    /// to the parent.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        var go = new GameObject(name) { tag = tag };
        if (parent) go.transform.SetParent(parent.transform, false);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Makes a new object through Make and adds exactly one component of type T.
    /// </summary>
    static T Add<T>(string name, GameObject parent = null, bool active = true, string tag = "Untagged") where T : Component, new() =>
        Make(name, parent, active, tag).AddComponent<T>();

    static Text Label(string name, GameObject parent, bool active = true) => Add<Text>(name, parent, active);

    /// <summary>
    /// Sets local, not world, position and angles, and returns the same object so calls can nest.
    /// </summary>
    static GameObject Place(GameObject go, Vector3 position, Vector3 euler)
    {
        go.transform.localPosition = position;
        go.transform.localEulerAngles = euler;
        return go;
    }

    /// <summary>
    /// Unless playing is true, the tween is added disabled and waits to be enabled; the default
    /// duration is 0.5.
    /// </summary>
    static T Tween<T>(GameObject go, Vector3 from, Vector3 to, bool playing = false, float duration = 0.5f) where T : UITweener, new()
    {
        var tween = go.AddComponent<T>();
        tween.from = from;
        tween.to = to;
        tween.duration = duration;
        tween.enabled = playing;
        return tween;
    }

    /// <summary>
    /// Names count from 0, e.g. Assets&lt;Material&gt;("Sky_", 3) gives Sky_0, Sky_1 and Sky_2.
    /// </summary>
    static T[] Assets<T>(string prefix, int count) where T : Object, new()
    {
        var assets = new T[count];
        for (int i = 0; i < count; i++) assets[i] = new T { name = prefix + i };
        return assets;
    }

    /// <summary>Gives each empty public clip or sprite field a blank asset of its name.</summary>
    static void Blank(Component script)
    {
        // Only public instance fields are read. A field is filled only if its exact type is
        // AudioClip or Sprite and it holds no reference; the check is on the boxed reference, not
        // Unity's overloaded equality.
        foreach (var field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            if (field.GetValue(script) == null && (field.FieldType == typeof(AudioClip) || field.FieldType == typeof(Sprite)))
            {
                var asset = (Object)Activator.CreateInstance(field.FieldType);
                // The new asset takes the field's name.
                asset.name = field.Name;
                field.SetValue(script, asset);
            }
    }
}
