/*
 * Builds the start menu scene: Register hands BuildScene to UnityHost under the name "StartScene",
 * and BuildScene creates every object through Build.Add and Build.Obj, then wires fields and
 * button listeners by hand. The camera and manager objects come first, then the demo map, then
 * UIStartScreen, whose panels are made by helper methods under its transform. Each helper returns
 * the object it built so BuildScene can store it on UIStartScreen and HUDGameControl, and most
 * panels are deactivated after they are built. Order matters: a panel has to exist before another
 * panel's field or listener points at it, and FlashSales is built last.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start menu scene: the UIStartScreen canvas with its panels (level select, lucky wheel,
/// daily reward, gold panels), the flash sale, the demo map where a stickman jumps and enemies
/// drop, and the scene's managers.
/// </summary>
public static class StartScene
{
    public static void Register()
    {
        // BuildScene is passed as a delegate and not called here, so Register itself creates no
        // objects.
        UnityHost.RegisterScene("StartScene", BuildScene);
    }

    static void BuildScene()
    {
        Camera camera = Build.Add<Camera>("Main Camera", null, "MainCamera");
        camera.orthographic = true;

        // Before FlashSales, whose Awake reads the launch counts it keeps.
        Build.Add<DevOne.LocalAnalytic.LocalAnalytic>("LocalAnalytic");
        // A later AllMapLoaded destroys itself if one already exists, so building the scene again
        // keeps the first object and the map list it holds.
        Build.Add<AllMapLoaded>("AllMapLoaded");
        Build.Add<OneSignalController>("OneSignalController");
        ObjectPool pool = Build.Add<ObjectPool>("ObjectPool", null, "ObjectPool");
        // The pool starts with a single entry: the blood prefab, a Count of 10 and an empty list
        // for the pooled copies.
        pool.ListObjects = new List<ObjectPooled>
        {
            new ObjectPooled { ObjectPrefbs = Prefabs.Blood, ListGameObjectPooleds = new List<GameObject>(), Count = 10 }
        };

        GameObject mapDemo = BuildMapDemo();

        UIStartScreen ui = Build.Add<UIStartScreen>("UIStartScreen");
        Transform root = ui.transform;
        ui._MapDemo = mapDemo;

        // Main buttons: the mode buttons and the rest of the menu.
        GameObject bgBtn = Build.Obj("BGbtn", root);
        UIBtnKillerCheckUnLock killer = Build.Add<UIBtnKillerCheckUnLock>("UIBtnKillerCheckUnLock", bgBtn.transform);
        killer.gameObject.AddComponent<Button>().onClick.AddListener(ui.killermode_Click);
        killer.ImageLock = Build.Add<Image>("ImageLock", killer.transform).gameObject;

        GameObject pnBtn = Build.Obj("pnBtn", root);
        Button freeSpin = Build.Add<Button>("btnFreeSpin", pnBtn.transform);
        freeSpin.onClick.AddListener(ui.FreeSpin_Click);
        ui.btnFreeSpin = freeSpin.gameObject;
        Button spin250Gold = Build.Add<Button>("btnSpin250Gold", pnBtn.transform);
        spin250Gold.onClick.AddListener(ui.ShowAds);
        ui.btnSpin250Gold = spin250Gold.gameObject;

        GameObject loadingPanel = Build.Obj("LoadingPanel", root);
        // The loading panel starts hidden and is handed to HUDGameControl below.
        loadingPanel.SetActive(false);

        // BuildLevelSelect returns the panel already inactive, and HUDGameControl later receives
        // its GameObject as BGSelectMap.
        UISelectLevelControl select = BuildLevelSelect(root);

        // Gold panels: buy gold (closed by UIOffpanel) and not enough gold.
        ui.pnBuyGold = Build.Obj("pnBuyGold", root);
        ui.pnBuyGold.AddComponent<UiBuyGold>();
        ui.pnBuyGold.AddComponent<TweenScale>();
        Build.Add<UIOffpanel>("UIOffpanel", ui.pnBuyGold.transform).pnOff = ui.pnBuyGold;
        ui.pnBuyGold.SetActive(false);

        // The buy-gold panel is made first because this panel's pnBuyGold field points at it.
        UINotEnoughGold notEnough = Build.Add<UINotEnoughGold>("pnNotEnoughGold", root);
        notEnough.pnBuyGold = ui.pnBuyGold;
        ui.pnNotEnoughtGold = notEnough.gameObject;
        notEnough.gameObject.SetActive(false);

        ui.pnDailyReward = BuildDailyReward(root);
        ui.Spin = BuildSpin(root, notEnough.gameObject);
        // The start screen's spin button opens the wheel and shows its video button if an ad is ready.
        Button spinOn = Build.Add<Button>("btnSpinOn", bgBtn.transform);
        spinOn.onClick.AddListener(ui.SpinOn);
        // The search passes true to include inactive objects, because BuildSpin deactivates the
        // Spin panel. Without it, the ButtonWatchVideo listener under Spin would not be found and
        // the call would return null.
        spinOn.onClick.AddListener(ui.Spin.GetComponentInChildren<UIBtnListerner>(true).CheckBtnActive);

        HUDGameControl hud = Build.Add<HUDGameControl>("HUDGameControl");
        hud.LoadingPanel = loadingPanel;
        hud.BGbtn = bgBtn;
        hud.BGSelectMap = select.gameObject;
        hud.MapController = mapDemo;
        hud.pnBtn = pnBtn;
        hud.pnBuyGold = ui.pnBuyGold;

        Build.Add<TimeManager>("TimeManager")._ui = ui;

        // FlashSales is built last, after LocalAnalytic and every other manager already exist.
        BuildFlashSales();
    }

    /// <summary>The demo map behind the menu: a stickman that jumps, enemies dropping in.</summary>
    static GameObject BuildMapDemo()
    {
        GameObject map = Build.Obj("MapDemo");

        PlayerController_StartGame player = Build.Add<PlayerController_StartGame>("PlayerController_StartGame", map.transform);
        player.gameObject.AddComponent<Animator>();
        Build.Add<Rigidbody2D>("Body", player.transform);
        foreach (string part in new[] { "Head", "ArmLeft", "ArmRight", "LegLeft", "LegRight" })
        {
            // Each of the five limbs is a child of the player with its own Rigidbody2D and
            // HingeJoint2D. The joints' connected bodies are not assigned here.
            Build.Add<Rigidbody2D>(part, player.transform).gameObject.AddComponent<HingeJoint2D>();
        }

        UIInstanEnemyManager enemies = Build.Add<UIInstanEnemyManager>("UIInstanEnemyManager", map.transform);
        enemies.EnemyPref = Prefabs.EnemyStartScene;
        enemies.MapParrent = map.transform;
        // There are three spawn points, and the loop below fills each slot, so the array length
        // and the loop bound have to match.
        enemies.ListPostion = new Transform[3];
        for (int i = 0; i < 3; i++)
        {
            enemies.ListPostion[i] = Build.Obj("ListPostion" + i, enemies.transform).transform;
            // Position is set in world space after parenting: i = 0, 1, 2 gives x = -4, 0 and 4,
            // all at y = 6.
            enemies.ListPostion[i].position = new Vector3(-4 + 4 * i, 6, 0);
        }
        return map;
    }

    /// <summary>Level select (BGSelectMap), its level list and the level button prefab.</summary>
    static UISelectLevelControl BuildLevelSelect(Transform root)
    {
        UISelectLevelControl select = Build.Add<UISelectLevelControl>("BGSelectMap", root);
        select._UILevel = Build.Add<Image>("_UILevel", select.transform);
        select.txtGold = Build.Add<Text>("txtGold", select.transform);
        // These sprites have only a name and no texture; UISelectLevelControl receives one per
        // mode.
        select.SpriteKillerMode = new Sprite { name = "SpriteKillerMode" };
        select.SpriteParkour = new Sprite { name = "SpriteParkour" };
        select.contentParent = Build.Obj("contentParent", select.transform);
        // UnityHost.Prefab is given a builder lambda rather than a built object. The lambda makes
        // one level button with its text, its state image and its lock overlay.
        select.btnpref = UnityHost.Prefab(() =>
        {
            UIbtnSelectLevel btn = Build.Add<UIbtnSelectLevel>("btnpref");
            btn.gameObject.AddComponent<Button>();
            btn.txtLevel = Build.Add<Text>("txtLevel", btn.transform);
            btn.ImgState = Build.Add<Image>("ImgState", btn.transform);
            // The state image starts disabled.
            btn.ImgState.enabled = false;
            btn.BGLock = Build.Add<Image>("BGLock", btn.transform).gameObject;
            return btn.gameObject;
        });
        select.gameObject.SetActive(false);
        return select;
    }

    /// <summary>The weekday rewards: one button a day, paying 100 gold more each day.</summary>
    static GameObject BuildDailyReward(Transform root)
    {
        GameObject panel = Build.Obj("pnDailyReward", root);
        // Enum.GetValues returns one entry per CurrentDay value, ordered by underlying value, and
        // each entry gets its own button named after it.
        foreach (UIBtnDailyReward.CurrentDay day in System.Enum.GetValues(typeof(UIBtnDailyReward.CurrentDay)))
        {
            UIBtnDailyReward btn = Build.Add<UIBtnDailyReward>(day.ToString(), panel.transform);
            btn._MyDay = day;
            // The reward grows with the day's underlying value: a value of 0 pays 100 gold and a
            // value of 3 pays 400.
            int gold = 100 * ((int)day + 1);
            // btn and gold are declared inside the loop, so each listener captures its own day's
            // button and amount.
            btn.gameObject.AddComponent<Button>().onClick.AddListener(() => btn.BtnDailyClick(gold));
            btn.PnLock = Build.Add<Image>("PnLock", btn.transform).gameObject;
        }
        panel.SetActive(false);
        return panel;
    }

    /// <summary>The lucky wheel panel (UISpinManager) with the wheel, its button and the gift popup.</summary>
    static GameObject BuildSpin(Transform root, GameObject pnNotEnoughGold)
    {
        UISpinManager spin = Build.Add<UISpinManager>("Spin", root);
        Transform t = spin.transform;
        spin.pnNotEnoughGold = pnNotEnoughGold;
        spin.txtGold = Build.Add<Text>("txtGold", t);
        spin.txtSpin = Build.Add<Text>("txtSpin", t);
        spin.btnBuyItem = Build.Add<TweenScale>("btnBuyItem", t).gameObject;

        SpinWheel wheel = Build.Add<SpinWheel>("SpinWheel", t);
        // One segment (with its icon) per lucky-wheel asset.
        int segments = Resources.LoadAll<ItemSpinObjectableScript>("ItemSpin").Length;
        wheel.ListItemSpine = new List<ItemSpine>();
        wheel._ListAvatarSpine = new List<Image>();
        for (int i = 0; i < segments; i++)
        {
            // Each segment gets a blank ItemSpine plus an Image whose name carries its index.
            wheel.ListItemSpine.Add(new ItemSpine());
            wheel._ListAvatarSpine.Add(Build.Add<Image>("_ListAvatarSpine" + i, wheel.transform));
        }
        // The wheel gets a single linear curve from (0, 0) to (1, 1).
        wheel.animationCurves = new List<AnimationCurve> { new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1)) };
        wheel.ListRandomItemSpin = new List<string>();
        wheel.pnActiveWhenRotate = Build.Obj("pnActiveWhenRotate", t);
        wheel.AnimationIdle = Build.Obj("AnimationIdle", t);

        UIBtnSpinController btnSpin = Build.Add<UIBtnSpinController>("BtnSpin", t);
        // Clicking BtnSpin calls the wheel's SpinePlay directly.
        btnSpin.gameObject.AddComponent<Button>().onClick.AddListener(wheel.SpinePlay);
        btnSpin.ImgLock = Build.Add<Image>("ImgLock", btnSpin.transform);
        btnSpin.txtSpin = Build.Add<Text>("txtSpin", btnSpin.transform);
        UIBtnListerner watchVideo = Build.Add<UIBtnListerner>("ButtonWatchVideo", t);
        watchVideo.gameObject.AddComponent<Button>().onClick.AddListener(spin.WatchVideo_Click);
        // This watch-video button, a child of the Spin panel, is the UIBtnListerner that
        // btnSpinOn's second listener finds.
        btnSpin.ButtonWatchVideo = watchVideo.gameObject;
        wheel.BtnSpin = btnSpin.gameObject;

        UIGiftLuchkyWheel gift = Build.Add<UIGiftLuchkyWheel>("GiftWheel", t);
        // The win and coin effects both use the same particle prefab.
        gift.Winparticle = Prefabs.Particle;
        gift.CoinParticle = Prefabs.Particle;
        gift.txtTopGiftWheel = Build.Add<Text>("txtTopGiftWheel", gift.transform);
        Button ok = Build.Add<Button>("btnOk", gift.transform);
        ok.onClick.AddListener(gift.BtnOk_Click);
        gift.txtBtnOk = Build.Add<Text>("txtBtnOk", ok.transform);
        gift.Avatar = Build.Add<Image>("Avatar", gift.transform);
        gift.txtContent = Build.Add<Text>("txtContent", gift.transform);
        gift._ColortxtTopGiftWheelYellow = Color.yellow;
        gift._ColortxtTopGiftWheelWhite = Color.white;
        // The gift popup starts hidden, and the wheel keeps a reference to it.
        gift.gameObject.SetActive(false);
        wheel.GiftWheel = gift.gameObject;

        spin.gameObject.SetActive(false);
        return spin.gameObject;
    }

    /// <summary>FlashSales: its hot-sale button (BtnFlashSales) with the countdown, and three pack dialogs.</summary>
    static void BuildFlashSales()
    {
        FlashSales sales = Build.Add<FlashSales>("FlashSales");
        Transform t = sales.transform;
        BtnFlashSales btnFs = Build.Add<BtnFlashSales>("BtnFlashSales", t);
        btnFs.gameObject.AddComponent<Button>().onClick.AddListener(btnFs.btnFs_Click);
        btnFs.txtTimeRemain = Build.Add<Text>("txtTimeRemain", btnFs.transform);

        List<GameObject> packs = new List<GameObject>();
        // Each of the three pack dialogs gets _t and _t2 children and starts inactive.
        for (int i = 0; i < 3; i++)
        {
            UIDialogFlashSales pack = Build.Add<UIDialogFlashSales>("Pack" + i, t);
            pack._t = Build.Obj("_t", pack.transform);
            pack._t2 = Build.Obj("_t2", pack.transform);
            pack.gameObject.SetActive(false);
            packs.Add(pack.gameObject);
        }
        // The same pack objects are given to BtnFlashSales as an array and to FlashSales as a
        // list.
        btnFs.packs = packs.ToArray();

        // FlashSales fields are assigned by name through Build.Set, not set directly.
        Build.Set(sales, "Packs", packs);
        Build.Set(sales, "hotSaleButtonGos", new List<GameObject> { btnFs.gameObject });
        Build.Set(sales, "timeSaleButtonText", btnFs.txtTimeRemain);
        Build.Set(sales, "timeSaleDialogText", Build.Add<Text>("timeSaleDialogText", t));
        Build.Set(sales, "timesalebuttons", Build.Add<Text>("timesalebuttons", t));
        Build.Set(sales, "saleOffButton", btnFs.GetComponent<Button>());
    }
}
