using System.Collections.Generic;
using Com.LuisPedroFonseca.ProCamera2D;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The level scenes: "Adventure" (parkour levels), "killer mode" and "Tutorial". All three hold the
/// same GameController root, camera, pool and HUD; killer mode adds the killermode counter, the
/// tutorial adds its panels and red targets (LevelScenesTutorial.cs). The panels are in
/// LevelScenesPanels.cs.
/// </summary>
public static partial class LevelScenes
{
    /// <summary>Where the player rig stands at the start of every map.</summary>
    static readonly Vector3 PlayerStart = new Vector3(0, 0, 0);

    static GameController gc;
    static UIGameController ui;
    static Transform canvas;
    static GameObject pnShopBuyGold;

    public static void Register()
    {
        UnityHost.RegisterScene("Adventure", () => BuildLevel(false, false));
        UnityHost.RegisterScene("killer mode", () => BuildLevel(true, false));
        UnityHost.RegisterScene("Tutorial", () => BuildLevel(false, true));
    }

    static void BuildLevel(bool killer, bool tutorial)
    {
        // Kept from the start scene (level select fills them); a level loaded without it gets the
        // mode's maps.
        AllMapLoaded maps = AllMapLoaded.instance != null ? AllMapLoaded.instance : Build.Add<AllMapLoaded>("AllMapLoaded");
        if (maps._ListAllMap == null) maps._ListAllMap = killer ? Prefabs.KillerMaps : Prefabs.Maps;
        // Kept across loads once made; later copies destroy themselves.
        Build.Add<TimeControlAds>("TimeControlAds");

        Camera camera = Build.Add<Camera>("Main Camera", null, "MainCamera");
        camera.orthographic = true;
        camera.orthographicSize = 20;
        camera.transform.position = new Vector3(PlayerStart.x, PlayerStart.y, -10);
        ProCamera2D proCam = camera.gameObject.AddComponent<ProCamera2D>();
        camera.gameObject.AddComponent<DragCamera>();

        ObjectPool pool = Build.Add<ObjectPool>("ObjectPool", null, "ObjectPool");
        pool.ListObjects = new List<ObjectPooled>
        {
            new ObjectPooled { ObjectPrefbs = Prefabs.Blood, ListGameObjectPooleds = new List<GameObject>(), Count = 10 }
        };

        Transform start = Build.Obj("_PostionStart").transform;
        start.position = PlayerStart;
        GameObject player = Object.Instantiate(Prefabs.Player, start.position, Quaternion.identity);
        player.name = Prefabs.Player.name;
        proCam.AddCameraTarget(player.GetComponentInChildren<PlayerController>().transform, 1, 1);

        GameObject arrow = Build.Add<Animator>("Arrow").gameObject;
        TouchScreen touch = Build.Add<TouchScreen>("TouchScreen", null, "TouchScreen");
        touch.Arrow = arrow;

        gc = Build.Add<GameController>("GameController", null, "GameController");
        gc.isSimulator = System.Environment.GetEnvironmentVariable("GAME_SIMULATOR") == "1";
        GameObject root = gc.gameObject;
        gc.Arrow = arrow;
        gc._CamPos = Build.Obj("_CamPos").transform;
        gc._CamPos.position = camera.transform.position;
        ui = root.AddComponent<UIGameController>();
        root.AddComponent<MapController>();
        PlayerManager manager = root.AddComponent<PlayerManager>();
        manager._PlayerPref = Prefabs.Player;
        manager._PostionStart = start;
        killermode killerMode = killer ? root.AddComponent<killermode>() : null;
        if (killerMode != null) killerMode.numHealth = 2;
        SimulatorScr simulator = root.AddComponent<SimulatorScr>();

        canvas = Build.Obj("Canvas").transform;
        BuildHud(killerMode);
        BuildMenu();
        BuildResultPanels();
        BuildPower();
        BuildItems();
        BuildChooseJump();
        BuildClothes();
        BuildCameraZoom();
        gc.SimulatorCanvas = BuildSimulator(simulator);
        if (tutorial) BuildTutorial();
    }

    /// <summary>The in-play HUD: gold, power bar, start and shop buttons, rotate and jump buttons.</summary>
    static void BuildHud(killermode killerMode)
    {
        ui.txtGoldInGame = Build.Add<Text>("txtGoldInGame", canvas);
        ui.EnemyNum = Build.Obj("EnemyNum", canvas);
        ui.HealthPlayer = Build.Obj("HealthPlayer", canvas);
        if (killerMode != null)
        {
            killerMode.txtNumEnemy = Build.Add<Text>("txtNumEnemy", ui.EnemyNum.transform);
            killerMode.txtHealth = Build.Add<Text>("txtHealth", ui.HealthPlayer.transform);
        }

        // btnStart: its press and release (an EventTrigger in Unity) are PointerDown_Click and
        // PointerUp_Click.
        ui.btnStart = Build.Add<Image>("btnStart", canvas).gameObject;
        ui._ImagePush = Build.Add<Image>("_ImagePush", canvas);
        ui.TriggerSlow = Build.Obj("TriggerSlow", canvas);
        ui.PnIpadTop = Build.Obj("PnIpadTop", canvas);
        ui.PnIpadBot = Build.Obj("PnIpadBot", canvas);

        // The shop buttons slide away on launch, the rotate and jump buttons slide in.
        ui._TweenPosTypeShop = new[]
        {
            Btn("btnMenu", canvas, gc.setActivePanelMenu_Click).gameObject.AddComponent<TweenPosition>(),
            Btn("btnPower", canvas, ui.btnPower_Click).gameObject.AddComponent<TweenPosition>(),
            Btn("btnItems", canvas, ui.PanelChooseItem_Click).gameObject.AddComponent<TweenPosition>(),
            Btn("btnClothes", canvas, ui.PanelClothes_Click).gameObject.AddComponent<TweenPosition>(),
            Btn("btnChooseJump", canvas, ui.PanelChooseJump_Click).gameObject.AddComponent<TweenPosition>(),
        };

        // The rotate buttons act on press and release (EventTrigger in Unity): PlayerRotation*.
        List<TweenPosition> tweenBtn = new List<TweenPosition>
        {
            Build.Add<TweenPosition>("btnRotateLeft", canvas),
            Build.Add<TweenPosition>("btnRotateRight", canvas),
        };
        ui._ListChoose = new ChooseJump[3];
        for (int i = 0; i < 3; i++)
        {
            ChooseJump choose = Build.Add<ChooseJump>("ChooseJump" + i, canvas);
            choose.IdJump = i;
            choose._DefaultSprite = new Sprite { name = "_DefaultSprite" };
            choose.BGJump = Build.Add<Image>("BGJump", choose.transform);
            choose.ThisImgClickChoosed = Build.Add<Image>("ThisImgClickChoosed", choose.transform);
            choose.ThisText = Build.Add<Text>("ThisText", choose.transform);
            choose.ImageBtn = Build.Add<Image>("ImageBtn", choose.transform);
            choose.gameObject.AddComponent<Button>().onClick.AddListener(choose.ChooseJumpClick);
            tweenBtn.Add(choose.gameObject.AddComponent<TweenPosition>());
            ui._ListChoose[i] = choose;
        }
        ui._Tweenbtn = tweenBtn.ToArray();
        ui.tweenbtnOffHoldHand = Btn("btnOffHoldHand", canvas, ui.btnOffHoldhand_off_click).gameObject.AddComponent<TweenPosition>();
    }

    /// <summary>Zoom button (UIZoom) and the drag area shown while zoomed out.</summary>
    static void BuildCameraZoom()
    {
        ui.UIZoom = Build.Add<Image>("UIZoom", canvas);
        ui.UIZoom.gameObject.AddComponent<Button>().onClick.AddListener(ui.CameraZoom_Click);
        ui.UiSpriteZoomIn = new Sprite { name = "UiSpriteZoomIn" };
        ui.UISpriteZoomOut = new Sprite { name = "UISpriteZoomOut" };
        DragCameraControl drag = Build.Add<DragCameraControl>("UICameraControl", canvas);
        drag.Target = Build.Obj("Target");
        drag.Target.transform.position = PlayerStart;
        drag.gameObject.SetActive(false);
        ui.UICameraControl = drag.gameObject;
    }

    static Button Btn(string name, Transform parent, UnityEngine.Events.UnityAction click)
    {
        Button button = Build.Add<Button>(name, parent);
        button.onClick.AddListener(click);
        return button;
    }

    static GameObject Hidden(GameObject go)
    {
        go.SetActive(false);
        return go;
    }
}
