/*
 * Tests the pause menu, its settings and the level scene's shops. EnterLevel resets the game,
 * stores the played flag and the gold, then GoToLevel picks the first level of the mode; GoToLevel
 * alone reloads a level after Play.Restart and keeps what is stored. Each setting or purchase is
 * checked in storage and in the objects that use it, such as the sound manager, the collision and
 * enemy components, the player and its clothes. Prices come out of the gold checks: costs are
 * shown by the gold left after each buy or refused buy.
 */
using System.Linq;
using Assets.Scripts.Singleton;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The level scenes' pause menu and settings, upgrades, weapon, jump-style and costume shops.</summary>
public class MenuShopTests
{
    /// <summary>A first run with the played flag stored as the tutorial leaves it, some gold, and the
    /// first level of the mode picked in level select.</summary>
    static void EnterLevel(int gold, bool killer = false)
    {
        // Played flag and gold are stored after NewGame and before the level loads, so the level
        // starts with them.
        Play.NewGame();
        Play.Storage.setPlayedbefore(true);
        Play.Storage.setGold(gold);
        GoToLevel(killer);
    }

    static void GoToLevel(bool killer = false)
    {
        // The first level button of the mode's select list, then 170 frames for the scene to load.
        Play.Do(killer ? "call UIStartScreen killermode_Click" : "call UIStartScreen Adventure_Click", "frames 2",
            "click BGSelectMap/contentParent/0", "frames 170");
        Assert.Equal(killer ? "killer mode" : "Adventure", SceneManager.GetActiveScene().name);
    }

    /// <summary>
    /// Looked up on each access, so it finds the player of the level now loaded.
    /// </summary>
    static PlayerController Player => Object.FindObjectOfType<PlayerController>();

    /// <summary>
    /// A tab counts as selected when its Outline is on.
    /// </summary>
    static bool Outlined(string tab) => Play.Get<Outline>(tab).enabled;

    [Fact]
    public void PauseMenuStopsTimeAndItsSettingsReachTheGame()
    {
        // Killer mode is entered so enemy components exist for the blood setting checks.
        EnterLevel(0, killer: true);
        Play.Do("click btnMenu", "frames 1");
        Assert.True(Play.Find("PanelMenu").activeSelf);
        // Opening the menu stops time.
        Assert.Equal(0f, Time.timeScale);

        Play.Do("click BtnBloodBg", "frames 1");
        Assert.True(Play.Find("BGBloodPanel").activeSelf && !Play.Find("BGMenuPanel").activeSelf);
        Assert.True(Outlined("BtnBloodBg") && !Outlined("BtnMenuBg"));
        // With the three toggles off, their stored values sum to 0 and the collision controller,
        // enemies, player and storage flags all turn the effects off.
        Play.Do("call _ToogleBlood set_isOn false", "call _ToogleSlowmotionOnStart set_isOn false",
            "call _ToogleSlowmotionOnKill set_isOn false", "frames 1");
        Assert.Equal(0, Play.Storage.GetEffectBlood() + Play.Storage.GetisActiveSlowmotionOnStart() + Play.Storage.getSlowmotionOnKill());
        Assert.False(Object.FindObjectOfType<CollisionControler>().isactiveBlood);
        Assert.All(Object.FindObjectsOfType<Enemy_stickman_component>(), e => Assert.False(Build.Get<bool>(e, "isactiveBlood")));
        Assert.False(Build.Get<bool>(Player, "isActiveSlowmotionOnStart") || Build.Get<bool>(Player, "isActiveSlowmotionOnKill"));
        Assert.False(Play.Storage.CanBloodEffects || Play.Storage.CanSlowmotionOnStart || Play.Storage.CanSlowmotionOnKill);
        // Turning blood back on stores 1 and re-enables the collision controller's blood.
        Play.Do("call _ToogleBlood set_isOn true");
        Assert.Equal(1, Play.Storage.GetEffectBlood());
        Assert.True(Object.FindObjectOfType<CollisionControler>().isactiveBlood);

        // The colour picker sets the panel's colour; the label shows it, opaque, on the next frame.
        Play.Do("call BGBloodPanel set_color 0.2,0.4,0.6,0.5", "frames 1");
        // The 0.5 alpha picked is shown as 1.
        Assert.Equal(new Color(0.2f, 0.4f, 0.6f, 1f), Play.Get<Text>("txtBlood").color);

        Play.Do("click BtnSoundBg", "frames 1", "call _musicslide set_value 0.25", "call _soundslide set_value 0.75");
        Assert.True(Outlined("BtnSoundBg") && !Outlined("BtnBloodBg") && Play.Find("BGSoundPanel").activeSelf);
        // The sliders set the sound manager's volumes and the stored values alike.
        Assert.Equal((0.25f, 0.75f), (SoundManager.GetVolumeMusic(), SoundManager.GetVolumeSFX()));
        Assert.Equal((0.25f, 0.75f), (Play.Storage.GetMusic(), Play.Storage.GetSound()));

        Play.Do("click btnContinue", "frames 1");
        // Continue resumes time at 1 and hides the menu.
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Play.Find("PanelMenu").activeSelf);

        // The help screen holds time at 0 whatever resumes it, until its OK.
        Play.Do("click btnMenu", "click btnHelp", "frames 1", "click btnContinue", "frames 1");
        Assert.Equal(0f, Time.timeScale);
        Play.Do("click btnOK", "frames 1");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Play.Find("ParrentPanel").activeSelf);
        Play.Do("collide PlayerController/Head Platform 40", "frames 1");
        // A later hit's blood uses the picked colour, opaque.
        Assert.Equal(new Color(0.2f, 0.4f, 0.6f, 1f), Play.Get<ParticleSystem>("Blood_Type2(Clone)").startColor);

        // After the launch the menu stays shut; its home button's method returns to the start scene.
        Play.Do("call GameController PointerDown_Click", "frames 5", "call GameController PointerUp_Click", "click btnMenu", "frames 1");
        Assert.False(Play.Find("PanelMenu").activeSelf);
        Play.Do("call GameController LoadStartScene_Click", "frames 1");
        Assert.Equal("StartScene", SceneManager.GetActiveScene().name);
        Play.NoErrors();
    }

    [Fact]
    public void UpgradesBuyStepAndApplyTheStoredLevelsForce()
    {
        // 2000 gold covers the power steps traced below.
        EnterLevel(2000);
        Play.Do("click btnPower", "frames 1");
        LevelUpdate[] force = Player.GetComponent<LevelController>()._ListLevelUp;
        LevelRotation[] rotation = Player.GetComponent<RotateLevelPlayer>()._LevelUpdateRotation;
        // Clicks one power button and checks the stored level and gold, the player's force from
        // the 0-based list entry, and that exactly level markers are lit.
        void Power(string button, int level, int gold)
        {
            Play.Do("click Power/" + button, "frames 1");
            Assert.Equal((level, gold), (Play.Storage.GetLevelForce(), Play.Storage.getGold()));
            Assert.Equal(force[level - 1].force, Player.luc);
            ChangColorminiLevel[] markers = Play.Find("Power/BGLevel").GetComponentsInChildren<ChangColorminiLevel>();
            Assert.Equal(level, markers.Count(m => m.isActive));
        }
        // Clicks one rotation button and checks the stored level and gold, and the swing force and
        // rotation speed from the list entry.
        void Rotate(string button, int level, int gold)
        {
            Play.Do("click Rotate/" + button, "frames 1");
            Assert.Equal((level, gold), (Play.Storage.getLevelRotateForce(), Play.Storage.getGold()));
            Assert.Equal((rotation[level - 1].PlayerForce, rotation[level - 1].speedRotate), (Player.swingForce, Player.speedRotate));
        }
        Assert.Equal("1500", Play.Get<Text>("Rotate/_textbuy").text);
        // Gold trace: 2000 - 500 for level 2 = 1500, - 1000 for level 3 = 500; level 4 at 1500 is
        // refused, the step down costs nothing, and the level owned again is free.
        Power("btnAdd", 2, 1500);
        Power("btnAdd", 3, 500);
        Power("btnAdd", 3, 500);   // level 4 costs 1500
        Power("btnSub", 2, 500);
        Power("btnAdd", 3, 500);   // owned already: free
        // Rotation level 2 costs 1500, so 500 is refused; with 4500, levels 2 and 3 cost 1500 and
        // 3000, and every later step costs nothing.
        Rotate("btnAdd", 1, 500);  // level 2 costs 1500
        Play.Storage.setGold(4500);
        Rotate("btnAdd", 2, 3000);
        Rotate("btnAdd", 3, 0);
        Rotate("btnSub", 2, 0);
        Rotate("btnSub", 1, 0);
        Rotate("btnAdd", 2, 0);
        Play.NoErrors();
    }

    [Fact]
    public void WeaponsAreBoughtWithGoldAndEquippedOnThePlayer()
    {
        EnterLevel(500);
        // The shotgun costs more than 500, so buying it opens the gold shop and leaves gold and
        // ownership unchanged.
        Play.Do("click btnItems", "frames 1", "click UIBuyItems10", "click ButtonBuy", "frames 1");
        Assert.True(Play.Find("pnShopBuyGold").activeSelf);
        Assert.Equal((500, 0), (Play.Storage.getGold(), Play.Storage.getIdItemsBuyed("shortgun_key")));

        Play.Do("click pnShopBuyGold/btnX", "click UIBuyItems1", "frames 1");
        Assert.Equal(("BoxingGloves", "300"), (Play.Get<Text>("UIBuyItems1/NameItems").text, Play.Get<Text>("txtCostNote").text));
        Assert.True(Play.Find("UIBuyItems1/ImgLock").activeSelf);
        Play.Do("click ButtonBuy", "frames 1");
        // The gloves cost 300: 500 - 300 = 200, the item is owned and its lock is hidden.
        Assert.Equal((200, 1), (Play.Storage.getGold(), Play.Storage.getIdItemsBuyed("BoxingGloves_key")));
        Assert.False(Play.Find("UIBuyItems1/ImgLock").activeSelf);

        // Clicking an owned item equips it on the player, stores it as chosen, shows item 0 and
        // marks its button.
        Play.Do("click UIBuyItems1", "frames 1");
        Assert.Equal(PlayerController.ItemState.BoxingGloves, Player.CurrentStateItems);
        Assert.Equal(PlayerController.ItemState.BoxingGloves, Play.Storage._ItemPlayeChoosed);
        Assert.True(Player._ListItems[0].gameObject.activeSelf);
        Assert.True(Play.Get<Image>("UIBuyItems1/ImgKey").enabled);
        Play.NoErrors();
    }

    [Fact]
    public void JumpStylesAreBoughtSlottedAndChosen()
    {
        EnterLevel(250);
        Play.Do("click btnChooseJump", "frames 1", "click items0", "frames 1");
        Assert.True(Play.Find("_BuyJumpPanel").activeSelf);
        Play.Do("click _BuyJumpPanel/btnBuy", "frames 1");
        // Wounded costs 100 (250 - 100 = 150) and shows its key once bought.
        Assert.Equal((150, 1), (Play.Storage.getGold(), Play.Storage.GetIdJumpBuyed("Wounded")));
        Assert.True(Play.Get<Image>("items0/ImgKey").enabled);
        Play.Do("click items1", "frames 1");  // Rock costs 200
        Assert.False(Play.Find("_BuyJumpPanel").activeSelf);

        // An unbought style cannot be dragged into a slot.
        Play.Do("drag items1 JumpType1");  // not bought: stays in the list
        Assert.Equal("Content", Play.Find("items1").transform.parent.name);
        // Moving Wounded from slot 1 to slot 0 leaves slot 1 empty, and closing the panel stores
        // both slots.
        Play.Do("drag items0 JumpType1", "drag items0 JumpType0");
        Assert.Equal("JumpType0", Play.Find("items0").transform.parent.name);
        Play.Do("click btnXChooseJump", "frames 1");
        Assert.Equal(PlayerController.JumpState.Wounded, Play.Storage._JumpTypeChoosed[0]._JumpState);
        Assert.Equal(PlayerController.JumpState.None, Play.Storage._JumpTypeChoosed[1]._JumpState);

        Play.Do("click ChooseJump0", "frames 1");
        // Picking slot 0 sets the player's pose and stores it as chosen.
        Assert.Equal(PlayerController.JumpState.Wounded, Player.CurrentStateJump);
        Assert.Equal(PlayerController.JumpState.Wounded, Play.Storage._JumpPlayerChoosed);
        Play.NoErrors();
    }

    [Fact]
    public void GoldLabelsKeepEveryDigitGroupWhereTheGroupSeparatorIsADot() => StartSceneTests.InDotGroupedCulture(() =>
    {
        EnterLevel(12345);
        Play.Do("click btnClothes", "frames 2");
        Assert.Equal("12.345", Play.Get<Text>("txtGoldPower").text);
        Assert.Equal("12.345", Play.Get<Text>("PanelClothes/txtGold").text);
        Play.NoErrors();
    });

    // The shop and wardrobe buttons are copies of one prefab; each is picked by its costume.
    static UIBtnBuyCostume ShopButton(string key) => Object.FindObjectsOfType<UIBtnBuyCostume>().Single(b => b._MyInfo.Key == key);
    /// <summary>
    /// Single fails when no button, or more than one, has the key.
    /// </summary>
    static UIBtnBoxChooseActive WardrobeButton(string key) => Object.FindObjectsOfType<UIBtnBoxChooseActive>().Single(b => b._MySkin.Key == key);

    [Fact]
    public void CostumesAreBoughtWornTakenOffAndKept()
    {
        EnterLevel(1500);
        Play.Do("click btnClothes", "frames 2");
        UIBtnBuyCostume[] shop = Object.FindObjectsOfType<UIBtnBuyCostume>();
        Assert.Equal(new[] { "skin_blueman", "skin_boneman", "skin_monster", "skin_zombie" }, shop.Select(b => b._MyInfo.Key).OrderBy(k => k));
        // With 1500 gold the zombie costume shows as buyable and the bone one, costing 2000, as
        // normal.
        Assert.Equal("_SpriteCanBuy", ShopButton("skin_zombie")._UIShopKey._AvatarCanBuy.sprite.name);
        Assert.Equal("_SpriteNormal", ShopButton("skin_boneman")._UIShopKey._AvatarCanBuy.sprite.name);

        ShopButton("skin_boneman").btnAvatar_Click();
        Assert.Equal(("Bone Man", "2000"), (Play.Get<Text>("txtNameAvatar").text, Play.Get<Text>("_UIInfo/txtCost").text));
        // Buying the 2000 costume opens the gold shop and spends nothing.
        Play.Do("click ShopCostumePanel/btnBuy");
        Assert.True(Play.Find("pnShopBuyGold").activeSelf);
        Assert.Equal(1500, Play.Storage.getGold());
        UIBtnBuyCostume zombie = ShopButton("skin_zombie");
        zombie.btnAvatar_Click();
        Play.Do("click ShopCostumePanel/btnBuy", "frames 1");
        // The zombie costs 1000 (1500 - 1000 = 500), and its shop button is hidden once bought.
        Assert.Equal(500, Play.Storage.getGold());
        Assert.False(zombie.gameObject.activeSelf);

        Play.Do("click btnBox", "frames 1");
        // The wardrobe holds the classic costume and the one just bought.
        Assert.Equal(new[] { "skin_classic", "skin_zombie" }, Object.FindObjectsOfType<UIBtnBoxChooseActive>().Select(b => b._MySkin.Key).OrderBy(k => k));
        WardrobeButton("skin_zombie").btnInfoWare_Click();
        Play.Do("click btnEquip", "frames 1");
        skinsObjectableScript skin = Singleton<SkinsManager>.Instance.GetSkinByID("skin_zombie");
        PlayerClothesCtrl clothes = Player.GetComponent<PlayerClothesCtrl>();
        Assert.True(Singleton<StorageShopCustome>.Instance.GetCostumeisChoosed("skin_zombie"));
        Assert.True(WardrobeButton("skin_zombie")._ImgisChoosed.enabled);
        // Equipping stores the choice, marks the button, puts the costume's head sprite on the
        // player and hides the normal head.
        Assert.Same(skin.Head, clothes._PlayerCl._HeadSprite.sprite);
        Assert.False(clothes._PlayerNormalSkin._HeadSprite.enabled);

        Play.Do("click btnUnEquip", "frames 1");
        Assert.False(Singleton<StorageShopCustome>.Instance.GetCostumeisChoosed("skin_zombie"));
        // Taking it off shows the normal head again and makes the costume head fully transparent.
        Assert.True(clothes._PlayerNormalSkin._HeadSprite.enabled);
        Assert.Equal(0f, clothes._PlayerCl._HeadSprite.color.a);

        WardrobeButton("skin_zombie").btnInfoWare_Click();
        Play.Do("click btnEquip", "frames 1");
        // Play.Restart followed by GoToLevel, not EnterLevel, keeps what is stored, so the costume
        // choice must survive the reload.
        Play.Restart();
        GoToLevel();
        // The skin and clothes are looked up again because the reload built new objects.
        skin = Singleton<SkinsManager>.Instance.GetSkinByID("skin_zombie");
        clothes = Player.GetComponent<PlayerClothesCtrl>();
        Assert.Same(skin.Head, clothes._PlayerCl._HeadSprite.sprite);
        Assert.Equal(1f, clothes._PlayerCl._HeadSprite.color.a);
        Assert.False(clothes._PlayerNormalSkin._HeadSprite.enabled);
        Play.NoErrors();
    }
}
