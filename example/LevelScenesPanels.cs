/*
 * Builds the level scenes' panels under the shared canvas. It fills fields of ui, gc and the panel
 * components directly, and wires each button's onClick to the game's handlers. The methods depend
 * on the static gc, ui and canvas set by BuildLevel, and also on each other's output.
 * BuildResultPanels stores pnShopBuyGold before the item, jump and costume shops read it, and
 * BuildChooseJump adds one slot per ChooseJump made by the HUD. For this reason the call order in
 * BuildLevel matters. The costume and wardrobe button prefabs are built once and reused across
 * level loads.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The level scenes' panels: pause menu and settings, win / restart / countdown, upgrades, weapons,
/// jump styles, costumes and the simulator.
/// </summary>
public static partial class LevelScenes
{
    /// <summary>
    /// These fields are static, so the prefabs built on the first level load are reused by every
    /// later load.
    /// </summary>
    static GameObject costumeButton, wardrobeButton;

    /// <summary>PanelMenu with its Menu / Blood / Sound tabs, and the help screen its help button opens.</summary>
    static void BuildMenu()
    {
        // PanelMenu holds its tab buttons and the three tab contents as children, so deactivating
        // it at the end hides all of them.
        GameObject menu = Build.Obj("PanelMenu", canvas);
        Transform t = menu.transform;
        ui.PanelMenu = menu;
        ui.txtGold = Build.Add<Text>("txtGold", t);
        // A UIMenuClick whose own Button calls its OnClick.
        UIMenuClick offMenu = Build.Add<UIMenuClick>("UIImgOffMenupn", t);
        offMenu.gameObject.AddComponent<Button>().onClick.AddListener(offMenu.OnClick);
        ui.UIImgOffMenupn = offMenu.gameObject;
        // Each tab is a button carrying an Outline, and clicking one calls the matching panel
        // handler on ui.
        ui.BtnMenuBg = Tab("BtnMenuBg", t, ui.MenuPanel_Click);
        ui.BtnBloodBg = Tab("BtnBloodBg", t, ui.BloodPanel_Click);
        ui.BtnSoundBg = Tab("BtnSoundBg", t, ui.SoundPanel_Click);
        Btn("btnContinue", t, gc.setContinuePanelMenu_Click);
        Btn("btnHome", t, gc.LoadStartScene_Click);

        // UIMenuControl owns all three toggles, including the blood toggle that is placed under
        // the blood panel below.
        UIMenuControl control = Build.Add<UIMenuControl>("BGMenuPanel", t);
        ui.BGMenuPanel = control.gameObject;
        control._ToogleSlowmotionOnStart = NewToggle("_ToogleSlowmotionOnStart", control.transform, control.OnToogleSLowmotionOnStart_Click);
        control._ToogleSlowmotionOnKill = NewToggle("_ToogleSlowmotionOnKill", control.transform, control.OnToogleSLowmotionOnKill_Click);

        UIHealthPanel blood = Build.Add<UIHealthPanel>("BGBloodPanel", t);
        ui.BGBloodPanel = blood.gameObject;
        blood.txtBlood = Build.Add<Text>("txtBlood", blood.transform);
        // This toggle is parented under BGBloodPanel but wired to the menu control's handler.
        control._ToogleBlood = NewToggle("_ToogleBlood", blood.transform, control.OnToogleBlood_Click);

        UISoundManager sound = Build.Add<UISoundManager>("BGSoundPanel", t);
        ui.BGSoundPanel = sound.gameObject;
        sound._musicslide = Build.Add<Slider>("_musicslide", sound.transform);
        // The slider's new value is dropped, and the handler is called with no arguments on every
        // change.
        sound._musicslide.onValueChanged.AddListener(v => sound.OnChangeValuemusic());
        sound._soundslide = Build.Add<Slider>("_soundslide", sound.transform);
        sound._soundslide.onValueChanged.AddListener(v => sound.OnchangeValueSound());
        // The menu is deactivated only after all its children have been built and wired.
        menu.SetActive(false);

        // The help screen holds time at 0 while open.
        GameObject help = Build.Obj("ParrentPanel", canvas);
        UIHelppnScript helpScript = Build.Add<UIHelppnScript>("UIHelppnScript", help.transform);
        helpScript.ParrentPanel = help;
        Btn("btnOK", helpScript.transform, helpScript.BtnOK_Click);
        help.SetActive(false);
        // Opening the help screen is a plain activation. Closing goes through btnOK to
        // UIHelppnScript, which holds the panel in ParrentPanel.
        Btn("btnHelp", t, () => help.SetActive(true));
    }

    /// <summary>PanelWin, RestartPanel, CountinPanel (its countdown animation ends in
    /// ActiveResetPanel) and the buy-gold panel the shops open.</summary>
    static void BuildResultPanels()
    {
        // The win panel gets both tween components, plus the particle prefab in WinParticle.
        UIWinPanel win = Build.Add<UIWinPanel>("PanelWin", canvas);
        win.gameObject.AddComponent<TweenScale>();
        win.gameObject.AddComponent<TweenPosition>();
        win._txtDolar = Build.Add<Text>("_txtDolar", win.transform);
        win.WinParticle = Prefabs.Particle;
        Btn("btnNextLevel", win.transform, ui.NextLevel);
        // Hidden returns the object it deactivated, so the panel is stored already hidden.
        ui.PanelWin = Hidden(win.gameObject);

        // The restart and countdown panels are left active here.
        ui.RestartPanel = Build.Obj("RestartPanel", canvas);
        Btn("btnReStart", ui.RestartPanel.transform, gc.btnReStart_Click);

        ui.CountinPanel = Build.Add<Coutin>("CountinPanel", canvas).gameObject;

        // Stored in the static pnShopBuyGold, which BuildItems, BuildChooseJump and BuildClothes
        // hand to their buy controls, so this method must run before any of them.
        UiBuyGold buyGold = Build.Add<UiBuyGold>("pnShopBuyGold", canvas);
        Btn("btnX", buyGold.transform, buyGold.setOffPanelBuyGold);
        pnShopBuyGold = Hidden(buyGold.gameObject);
    }

    /// <summary>PanelPower: the force and rotation upgrade rows, five level markers each.</summary>
    static void BuildPower()
    {
        GameObject panel = Build.Obj("PanelPower", canvas);
        Transform t = panel.transform;
        ui.PanelPower = panel;
        ui.txtGoldPower = Build.Add<Text>("txtGoldPower", t);
        ui.txtGoldInPowerPn = Build.Add<Text>("txtGoldInPowerPn", t);
        // The flag sets isLevelPower: true for the force row, false for the rotation row.
        UIControlUpdatePlayer power = Upgrade("Power", t, true);
        // Both rows have buttons named btnAdd and btnSub, so a command has to address them by
        // path, such as Canvas/PanelPower/Rotate/btnAdd.
        Btn("btnAdd", power.transform, power.btnAddPower_Click);
        Btn("btnSub", power.transform, power.btnSubPower_Click);
        UIControlUpdatePlayer rotate = Upgrade("Rotate", t, false);
        Btn("btnAdd", rotate.transform, rotate.btnAddUpDateRotate_Click);
        Btn("btnSub", rotate.transform, rotate.btnSubUpdateRotate_Click);
        Btn("btnPowerOff", t, ui.btnPowerOff_Click);
    }

    static UIControlUpdatePlayer Upgrade(string name, Transform parent, bool power)
    {
        UIControlUpdatePlayer row = Build.Add<UIControlUpdatePlayer>(name, parent);
        row.isLevelPower = power;
        // BGLevel's own Image comes first in GetComponentsInChildren, then the markers of levels 1-5.
        row.BGLevel = Build.Add<Image>("BGLevel", row.transform).gameObject;
        // Adds five markers, Level1 to Level5, under BGLevel, each with its own Image, gray as its
        // normal colour and green as its active one.
        for (int i = 1; i <= 5; i++)
        {
            ChangColorminiLevel marker = Build.Add<ChangColorminiLevel>("Level" + i, row.BGLevel.transform);
            marker.gameObject.AddComponent<Image>();
            marker.NormalColor = Color.gray;
            marker.ActiveColor = Color.green;
        }
        row._textbuy = Build.Add<Text>("_textbuy", row.transform);
        return row;
    }

    /// <summary>PanelChooseItem: a "normal" row (no weapon) and one UIBuyItems row per Item asset,
    /// the shared info panel and buy button.</summary>
    static void BuildItems()
    {
        GameObject panel = Build.Obj("PanelChooseItem", canvas);
        Transform t = panel.transform;
        ui.PanelChooseItem = panel;
        ui.txtGoldItems = Build.Add<Text>("txtGoldItems", t);
        // These info widgets and the buy button are shared: every row below gets the same
        // references.
        Text txtNameItemInfo = Build.Add<Text>("txtNameItemInfo", t);
        Image imgNote = Build.Add<Image>("ImgNote", t);
        Text txtNote = Build.Add<Text>("txtNote", t);
        Text txtCostNote = Build.Add<Text>("txtCostNote", t);
        UIBuyItemClick buy = Build.Add<UIBuyItemClick>("ButtonBuy", t);
        // pnShopBuyGold must already exist at this point, created by BuildResultPanels.
        buy.pnShopBuyGold = pnShopBuyGold;
        buy.gameObject.AddComponent<Button>().onClick.AddListener(buy.BuyItemClick);
        Btn("btnX", t, ui.PanelChooseItem_Exit);

        Transform content = Build.Obj("Content", t).transform;
        // Loads the assets under the Item resources folder. An empty folder still leaves the
        // default row.
        ItemObjectableScript[] assets = Resources.LoadAll<ItemObjectableScript>("Item");
        // The loop runs one past the asset count. Row 0 is the no-weapon default and row i shows
        // assets[i - 1], so three assets give rows UIBuyItems0 to UIBuyItems3.
        for (int i = 0; i <= assets.Length; i++)
        {
            UIBuyItems row = Build.Add<UIBuyItems>("UIBuyItems" + i, content);
            row.gameObject.AddComponent<Outline>();
            row.gameObject.AddComponent<Button>().onClick.AddListener(row.IsbuyItemClick);
            row.NameItems = Build.Add<Text>("NameItems", row.transform);
            row.Avatar = Build.Add<Image>("Avatar", row.transform);
            row.ImgLock = Build.Add<Image>("ImgLock", row.transform);
            row.ImgKey = Build.Add<Image>("ImgKey", row.transform);
            row.txtNameItemInfo = txtNameItemInfo;
            row.ImgNote = imgNote;
            row.txtNote = txtNote;
            row.txtCostNote = txtCostNote;
            row.ButtonBuy = buy.gameObject;
            if (i == 0)
            {
                // The default row gets the key normal and no _MyItem.
                row.isDefault = true;
                row.nameItem_key = "normal";
                row.NameItems.text = "normal";
            }
            else
            {
                row._MyItem = assets[i - 1];
                // If the asset's NameItem is not a member of the enum, _ItemState is left at the
                // enum's default value, because Enum.TryParse sets its out argument to default on
                // failure.
                System.Enum.TryParse(assets[i - 1].NameItem, out row._ItemState);
            }
        }
    }

    /// <summary>PanelChooseJump: one draggable items entry per JumpType asset in a grid, the three
    /// slots of the ChooseJump buttons, the buy dialog and the dragged avatar.</summary>
    static void BuildChooseJump()
    {
        GameObject panel = Build.Obj("PanelChooseJump", canvas);
        Transform t = panel.transform;
        ui.PanelChooseJump = panel;
        ui.txtGoldInLuckypn = Build.Add<Text>("txtGoldInLuckypn", t);
        Text txtTop = Build.Add<Text>("txtTop", t);
        Text txtContent = Build.Add<Text>("txtContent", t);
        Text txtCost = Build.Add<Text>("txtCost", t);

        // One buy dialog is shared by every entry below through _BuyJumpPanel, and it is hidden
        // right after it is built.
        UIBuyJumpPanel buy = Build.Add<UIBuyJumpPanel>("_BuyJumpPanel", t);
        // This txtContent belongs to the dialog and is separate from the panel-level txtContent
        // that the entries receive.
        buy.txtContent = Build.Add<Text>("txtContent", buy.transform);
        buy.ImgContent = Build.Add<Image>("ImgContent", buy.transform);
        buy.pnBuyGold = pnShopBuyGold;
        Btn("btnBuy", buy.transform, buy.ClickBuy);
        Btn("btnCancel", buy.transform, buy.ClickCancle);
        Hidden(buy.gameObject);

        Transform content = Build.Add<GridLayoutGroup>("Content", t).transform;
        JumpTypeObjectableScript[] jumps = Resources.LoadAll<JumpTypeObjectableScript>("JumpType");
        // Unlike the item list, there is no default entry here: one entry is made per JumpType
        // asset, in load order.
        for (int i = 0; i < jumps.Length; i++)
        {
            items item = Build.Add<items>("items" + i, content);
            // The entry's own Image shows the asset's icon.
            item.gameObject.AddComponent<Image>().sprite = jumps[i].Icon;
            item.gameObject.AddComponent<CanvasGroup>();
            item.gameObject.AddComponent<Draggable>();
            item.gameObject.AddComponent<Button>().onClick.AddListener(item.ItemClick);
            // An empty child named Image (1), with no components of its own.
            Build.Obj("Image (1)", item.transform);
            item.ImgLock = Build.Add<Image>("ImgLock", item.transform);
            item.ImgKey = Build.Add<Image>("ImgKey", item.transform);
            item.txtNameJump = Build.Add<Text>("txtNameJump", item.transform);
            item._MyJump = jumps[i];
            System.Enum.TryParse(jumps[i].NameJump, out item._JumpState);
            item._BuyJumpPanel = buy.gameObject;
            item.txtTop = txtTop;
            item.txtContent = txtContent;
            item.txtCost = txtCost;
        }

        // The slots sit in a layout group too: a style dragged out of a slot disables its grid.
        Transform slots = Build.Add<GridLayoutGroup>("Slots", t).transform;
        // Adds one Slot per ChooseJump button from BuildHud, named JumpType0 upward, and links it
        // through that button's JumpType field. BuildHud must have filled _ListChoose before this
        // runs.
        for (int i = 0; i < ui._ListChoose.Length; i++)
        {
            Slot slot = Build.Add<Slot>("JumpType" + i, slots);
            slot.gameObject.AddComponent<Image>();
            ui._ListChoose[i].JumpType = slot.gameObject;
        }
        Build.Add<UIShowAvatarJumptype>("UIShowAvatarJumptype", t).gameObject.AddComponent<Image>();
        Btn("btnXChooseJump", t, ui.PanelChooseJumpExit_Click);
    }

    /// <summary>PanelClothes: the costume shop (ShopCostumePanel) and the wardrobe (BoxPanel).</summary>
    static void BuildClothes()
    {
        // The clothes controller holds both sub-panels, which its btnShopCostume and btnBox
        // buttons switch between.
        UIClothesPanelController clothes = Build.Add<UIClothesPanelController>("PanelClothes", canvas);
        Transform t = clothes.transform;
        ui.PanelClothes = clothes.gameObject;
        clothes.txtGold = Build.Add<Text>("txtGold", t);
        Btn("btnShopCostume", t, clothes.ShopCostume_Click);
        Btn("btnBox", t, clothes.BoxPanel_Click);
        Btn("btnX", t, ui.PanelClothes_off_Click);

        // The costume shop gets an empty Content parent, the shared buy-gold panel and the costume
        // button prefab.
        UIShopCustomeManager shop = Build.Add<UIShopCustomeManager>("ShopCostumePanel", t);
        clothes.ShopCostumePanel = shop.gameObject;
        shop.Content = Build.Obj("Content", shop.transform).transform;
        shop.pnShopBuyGold = pnShopBuyGold;
        shop.btnShopCustomePref = CostumeButton();
        // _UIInfo holds the four widgets that describe a costume: name, image, cost and info text.
        UIInfoShopCostume info = Build.Add<UIInfoShopCostume>("_UIInfo", shop.transform);
        info.txtNameAvatar = Build.Add<Text>("txtNameAvatar", info.transform);
        info.ImgInfo = Build.Add<Image>("ImgInfo", info.transform);
        info.txtCost = Build.Add<Text>("txtCost", info.transform);
        info.txtInfo = Build.Add<Text>("txtInfo", info.transform);
        shop._UIInfo = info;
        Btn("btnBuy", shop.transform, shop.Buyitem_Click);

        UIWardrobe box = Build.Add<UIWardrobe>("BoxPanel", t);
        clothes.BoxPanel = box.gameObject;
        box.Contents = Build.Obj("Contents", box.transform).transform;
        box.btnWaredrovepref = WardrobeButton();
        UIWardrobeInfo boxInfo = Build.Add<UIWardrobeInfo>("_UIwareDropInfo", box.transform);
        boxInfo.txtCostumeName = Build.Add<Text>("txtCostumeName", boxInfo.transform);
        boxInfo.txtDescription = Build.Add<Text>("txtDescription", boxInfo.transform);
        boxInfo.ImgInfo = Build.Add<Image>("ImgInfo", boxInfo.transform);
        box._UIwareDropInfo = boxInfo;
        // The equip button's click goes to the wardrobe's btnActiveChooseCostume, not to
        // UIbtnActiveBoxControl, which only keeps the Button and the pnActiveLock child in its
        // fields.
        UIbtnActiveBoxControl equip = Build.Add<UIbtnActiveBoxControl>("btnEquip", box.transform);
        equip._btnButton = equip.gameObject.AddComponent<Button>();
        equip._btnButton.onClick.AddListener(box.btnActiveChooseCostume);
        equip.pnActiveLock = Build.Obj("pnActiveLock", equip.transform);
        box.btnEquip = equip.gameObject;
        // The unequip button starts hidden.
        box.btnUnEquip = Hidden(Btn("btnUnEquip", box.transform, box.btnOffEquip_Click).gameObject);
        // The wardrobe is hidden first, then the whole clothes panel. The shop panel stays active
        // itself, so it appears as soon as its parent is activated.
        Hidden(box.gameObject);
        Hidden(clothes.gameObject);
    }

    /// <summary>The shop's costume button (btnAvatar_Click picks it).</summary>
    static GameObject CostumeButton()
    {
        // The button is built on the first call only, and every later level load reuses the stored
        // object.
        if (costumeButton == null)
            costumeButton = UnityHost.Prefab(() =>
            {
                // Built through UnityHost.Prefab from this function. The object returned below is
                // what the shop receives as btnShopCustomePref.
                UIBtnBuyCostume btn = Build.Add<UIBtnBuyCostume>("btnShopCustomePref");
                btn._Icon = Build.Add<Image>("_Icon", btn.transform);
                btn._UIShopKey = Build.Add<UIShopCostumeKey>("_UIShopKey", btn.transform);
                // The key child's own Image is its _AvatarCanBuy, and the child also receives two
                // named sprites.
                btn._UIShopKey._AvatarCanBuy = btn._UIShopKey.gameObject.AddComponent<Image>();
                btn._UIShopKey._SpriteNormal = new Sprite { name = "_SpriteNormal" };
                btn._UIShopKey._SpriteCanBuy = new Sprite { name = "_SpriteCanBuy" };
                return btn.gameObject;
            });
        return costumeButton;
    }

    /// <summary>The wardrobe's costume button (btnInfoWare_Click shows it).</summary>
    static GameObject WardrobeButton()
    {
        // The same build-once pattern as CostumeButton, for the wardrobe entry.
        if (wardrobeButton == null)
            wardrobeButton = UnityHost.Prefab(() =>
            {
                UIBtnBoxChooseActive btn = Build.Add<UIBtnBoxChooseActive>("btnWaredrovepref");
                btn._ImgisChoosed = Build.Add<Image>("_ImgisChoosed", btn.transform);
                btn.Avatar = Build.Add<Image>("Avatar", btn.transform);
                return btn.gameObject;
            });
        return wardrobeButton;
    }

    /// <summary>SimulatorCanvas: the Y force, X force and distance sliders with their percent
    /// labels (ActionClick's order), the max height / distance labels and the launch button.</summary>
    static GameObject BuildSimulator(SimulatorScr simulator)
    {
        GameObject panel = Build.Obj("SimulatorCanvas", canvas);
        Transform t = panel.transform;
        simulator.YMax = Build.Add<Text>("YMax", t);
        simulator.Xmax = Build.Add<Text>("Xmax", t);
        // The indices follow this array: YForce is at 0, XForce at 1 and Distance at 2.
        string[] names = { "YForce", "XForce", "Distance" };
        simulator._uiSimulator = new SimulatorUi[names.Length];
        for (int i = 0; i < names.Length; i++)
        {
            Slider slide = Build.Add<Slider>(names[i], t);
            // Each slider gets a maximum of 100, a starting value of 50 and a _txtPercent label as
            // its child.
            slide.maxValue = 100;
            slide.value = 50;
            simulator._uiSimulator[i] = new SimulatorUi { _slide = slide, _txtPercent = Build.Add<Text>("_txtPercent", slide.transform) };
        }
        Btn("btnAction", t, simulator.ActionClick);
        // Returned already hidden; BuildLevel stores it in gc.SimulatorCanvas.
        return Hidden(panel);
    }

    /// <summary>
    /// A tab is a Btn with an added Outline.
    /// </summary>
    static GameObject Tab(string name, Transform parent, UnityAction click)
    {
        GameObject tab = Btn(name, parent, click).gameObject;
        tab.AddComponent<Outline>();
        return tab;
    }

    static Toggle NewToggle(string name, Transform parent, UnityAction changed)
    {
        Toggle toggle = Build.Add<Toggle>(name, parent);
        // The toggle's new state is dropped, and the handler is called with no arguments.
        toggle.onValueChanged.AddListener(v => changed());
        return toggle;
    }
}
