/*
 * Plays the start scene through the host as xUnit facts, each starting from a fresh prefs file
 * through Play.NewGame and most ending with Play.NoErrors. Tests drive the game with typed host
 * commands such as "frames", "click", "call" and "load" through Play.Do, then assert on prefs read
 * through Play.Storage or PlayerPrefs, on scene names, and on which objects are active.
 * Play.Restart boots again on the same prefs file, so anything written before it is what the next
 * launch reads. Several expectations depend on the wall clock: the weekday, the calendar date and
 * the seconds since midnight.
 */
using System;
using System.Globalization;
using System.Linq;
using DevOne.LocalAnalytic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>What the start scene offers, played through the host.</summary>
public class StartSceneTests
{
    /// <summary>
    /// True Monday through Friday; whether the daily reward panel is shown at launch is checked
    /// against this.
    /// </summary>
    static bool Weekday => DateTime.Now.DayOfWeek != DayOfWeek.Saturday && DateTime.Now.DayOfWeek != DayOfWeek.Sunday;

    /// <summary>
    /// activeInHierarchy is false when any parent is inactive, not only when the object itself is
    /// off.
    /// </summary>
    static bool Active(string path) => Play.Find(path).activeInHierarchy;

    /// <summary>
    /// Enumerating a Transform yields only its direct children, so only enemies spawned directly
    /// under MapDemo are counted.
    /// </summary>
    static int Enemies() => Play.Find("MapDemo").transform.Cast<Transform>().Count(t => t.name == "Enemy(Clone)");

    /// <summary>The sale drawn in an earlier test of this process is not this program's.</summary>
    static void NoSalePlaying() => typeof(FlashSales).GetField("isplaying", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, false);

    [Fact]
    public void LaunchUnlocksFirstLevelsGrantsTheDaySpinCountsTheLaunchAndPlaysTheDemo()
    {
        Play.NewGame();
        // On a new game, level index 0 holds the value 1 in both the parkour and the killer lists.
        Assert.Equal(1, Play.Storage.getLevelLockParkour(0));
        Assert.Equal(1, Play.Storage.getLevelLockKillerMode(0));
        Assert.Equal(1, Play.Storage.getNeverPlayer());
        // A new game starts with one spin, which is the day's spin.
        Assert.Equal(1, Play.Storage.GetNumberSpinning());
        Assert.Equal(Weekday, Active("pnDailyReward"));
        Assert.Equal(1, LocalAnalytic.Instance.logAppNumber);

        // After 140 frames the demo has spawned enemies and time still runs at normal speed. After
        // 20 more, the demo reaches its slow-motion moment: timeScale is 0.5 and the demo player's
        // animator has isSuperman set.
        Play.Do("frames 140");
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Enemies() > 0);
        Play.Do("frames 20");
        Assert.Equal(0.5f, Time.timeScale);
        Assert.True(Play.Get<Animator>("PlayerController_StartGame").GetBool("isSuperman"));

        // Volumes and the spent spin are written before the restart, so the second boot has to
        // read them back from the prefs file. It is still the same calendar day, so no new spin is
        // granted. The launch count becomes 2, launches today 2, and distinct days stays 1.
        Play.Storage.Setmusic(0.25f);
        Play.Storage.SetSound(0.75f);
        Play.Storage.SubOrAddNumberSpin(-1);
        Play.Restart();
        Assert.Equal(0.25f, SoundManager.GetVolumeMusic());
        Assert.Equal(0.75f, SoundManager.GetVolumeSFX());
        Assert.Equal(0, Play.Storage.GetNumberSpinning());
        Assert.Equal(2, LocalAnalytic.Instance.logAppNumber);
        Assert.Equal(2, LocalAnalytic.Instance.logAppNumberInDay);
        Assert.Equal(1, LocalAnalytic.Instance.logAppDay);
        Play.NoErrors();
    }

    [Fact]
    public void TheDaySpinIsGrantedOnALaterCalendarDayOnly()
    {
        Play.NewGame();
        Play.Storage.SubOrAddNumberSpin(2);
        // Yesterday's date is stored in the current culture's short date format, so the restart
        // sees a later day. The 1 starting spin plus 2 added plus the day's spin gives 4.
        PlayerPrefs.SetString("DATETIME", DateTime.Now.Date.AddDays(-1).ToShortDateString());
        Play.Restart();
        Assert.Equal(4, Play.Storage.GetNumberSpinning());
        // Granting the spin rewrites DATETIME with today's date, so a second launch on the same
        // day would add nothing.
        Assert.Equal(DateTime.Now.Date.ToShortDateString(), PlayerPrefs.GetString("DATETIME"));
        Assert.Equal(Weekday, Active("pnDailyReward"));
        Play.NoErrors();
    }

    [Fact]
    public void ParkourModeGoesToTheTutorialFirstThenToLevelSelect()
    {
        Play.NewGame();
        // Adventure_Click shows LoadingPanel at once, and 155 frames later a first-time player is
        // in the Tutorial scene.
        Play.Do("call UIStartScreen Adventure_Click", "frames 1");
        Assert.True(Active("LoadingPanel"));
        Play.Do("frames 155");
        Assert.Equal("Tutorial", SceneManager.GetActiveScene().name);

        // Once played-before is set, the same click opens level select inside StartScene and hides
        // the main buttons and the demo.
        Play.Do("load StartScene", "call StorageLocal setPlayedbefore true", "call UIStartScreen Adventure_Click", "frames 1");
        Assert.Equal("StartScene", SceneManager.GetActiveScene().name);
        Assert.True(Active("BGSelectMap"));
        Assert.False(Active("BGbtn"));
        Assert.False(Active("MapDemo"));
        UIbtnSelectLevel[] buttons = Play.Find("BGSelectMap/contentParent").GetComponentsInChildren<UIbtnSelectLevel>();
        // There is one button per prefab under Resources/map. Only the first is open on a new
        // game; the other four show BGLock and have their Button disabled.
        Assert.Equal(Resources.LoadAll<GameObject>("map").Length, buttons.Length);
        Assert.Equal(new[] { "1", "2", "3", "4", "5" }, buttons.Select(b => b.txtLevel.text));
        Assert.Equal(new[] { true, false, false, false, false }, buttons.Select(b => b.GetComponent<Button>().enabled));
        Assert.Equal(new[] { false, true, true, true, true }, buttons.Select(b => b.BGLock.activeSelf));
        Play.NoErrors();
    }

    [Fact]
    public void KillerModeOpensOncePastLevelFiveAndListsItsMaps()
    {
        Play.NewGame();
        // The host reports "is not clickable" for a button it cannot press; the killer mode button
        // starts in that state with its lock image showing.
        Assert.Contains("is not clickable", Play.Do("click UIBtnKillerCheckUnLock"));
        Assert.True(Active("UIBtnKillerCheckUnLock/ImageLock"));

        // Winning the fourth level unlocks it, and the next level plays the fifth map.
        LevelPlayTests.Enter(false, 3);
        LevelPlayTests.Launch();
        LevelPlayTests.Land(true);
        // After the win, btnNextLevel moves on to the next index, whose map instantiates as
        // map5(Clone).
        Play.Do("click btnNextLevel", "frames 2");
        Assert.True(Play.Find("map5(Clone)").activeInHierarchy);
        // Back in StartScene the now-unlocked button opens level select with the killer mode
        // sprite and one child per prefab under Resources/killermode.
        Play.Do("load StartScene", "click UIBtnKillerCheckUnLock", "frames 1");
        Assert.False(Active("UIBtnKillerCheckUnLock/ImageLock"));
        Assert.True(Active("BGSelectMap"));
        Assert.Equal("SpriteKillerMode", Play.Get<Image>("BGSelectMap/_UILevel").sprite.name);
        Assert.Equal(Resources.LoadAll<GameObject>("killermode").Length, Play.Find("BGSelectMap/contentParent").transform.childCount);

        // Back_Click brings back the main menu buttons and the demo and hides level select.
        Play.Do("call BGSelectMap Back_Click", "frames 1");
        Assert.True(Active("BGbtn"));
        Assert.True(Active("pnBtn"));
        Assert.True(Active("MapDemo"));
        Assert.False(Active("BGSelectMap"));
        Play.NoErrors();
    }

    [Fact]
    public void APlayableLevelButtonLoadsItsLevelALockedOneDoesNothing()
    {
        Play.NewGame();
        Play.Storage.setPlayedbefore(true);
        // Level index 1 gets the value 2, and its ImgState image is expected to be enabled. Index
        // 2 is never written, so it stays locked and unclickable.
        Play.Storage.setLevelLockParkour(1, 2);
        Play.Storage.SetOverLevel5(1);
        Play.Do("call UIStartScreen Adventure_Click", "frames 1");
        Assert.Contains("is not clickable", Play.Do("click BGSelectMap/contentParent/2"));
        Assert.False(Active("LoadingPanel"));
        Assert.True(Play.Get<Image>("BGSelectMap/contentParent/1/ImgState").enabled);

        // Clicking button 1 stores 1 as Storage.Level and starts loading; 155 frames later the
        // Adventure scene is active.
        Play.Do("click BGSelectMap/contentParent/1", "frames 1");
        Assert.Equal(1, Play.Storage.Level);
        Assert.True(Active("LoadingPanel"));
        Play.Do("frames 155");
        Assert.Equal("Adventure", SceneManager.GetActiveScene().name);

        // In killer mode, button 0 stores Level 0 and loads the scene named "killer mode".
        Play.Do("load StartScene", "click UIBtnKillerCheckUnLock", "frames 1",
            "click BGSelectMap/contentParent/0", "frames 155");
        Assert.Equal(0, Play.Storage.Level);
        Assert.Equal("killer mode", SceneManager.GetActiveScene().name);
        Play.NoErrors();
    }

    [Fact]
    public void TheLuckyWheelSpendsASpinPaysGoldOnOkAndSellsSpins()
    {
        Play.NewGame();
        Play.Do("call UIStartScreen SpinOn", "frames 1");
        Assert.True(Active("Spin"));
        Assert.False(Active("MapDemo"));
        // Seeding Unity's random with 1 fixes where the wheel stops. With this seed the 300 frames
        // of spinning end on a segment worth 300 gold, which is credited only when btnOk is
        // clicked.
        UnityEngine.Random.InitState(1);
        Play.Do("click BtnSpin", "frames 300");
        Assert.Equal(0, Play.Storage.GetNumberSpinning());
        Assert.True(Active("GiftWheel"));
        Assert.Equal(0, Play.Storage.getGold());
        Play.Do("click btnOk", "frames 150");
        Assert.Equal(300, Play.Storage.getGold());
        Assert.False(Active("GiftWheel"));

        // With no spins left, BtnSpin is disabled and shows its lock. ExtraBonusSpin at 300 gold
        // opens pnNotEnoughGold and charges nothing. At 600 gold it charges 500, leaving 100, adds
        // 3 spins to 0, re-enables the button and updates txtSpin.
        Assert.False(Play.Get<Button>("BtnSpin").enabled);
        Assert.True(Play.Get<Image>("BtnSpin/ImgLock").enabled);
        Play.Do("call Spin ExtraBonusSpin");
        Assert.True(Active("pnNotEnoughGold"));
        Assert.Equal(300, Play.Storage.getGold());

        Play.Storage.setGold(600);
        Play.Do("call Spin ExtraBonusSpin");
        Assert.Equal(100, Play.Storage.getGold());
        Assert.Equal(3, Play.Storage.GetNumberSpinning());
        Assert.True(Play.Get<Button>("BtnSpin").enabled);
        Assert.Equal("3", Play.Get<Text>("Spin/txtSpin").text);
        Play.NoErrors();
    }

    [Fact]
    public void EachWheelSegmentGivesItsOwnRewardAndOkPaysOnlyGold()
    {
        Play.NewGame();
        // Nine more spins give 10, enough for the five seeded spins below.
        Play.Storage.SubOrAddNumberSpin(9);
        Play.Do("call UIStartScreen SpinOn", "frames 1");
        SpinWheel wheel = Play.Get<SpinWheel>("SpinWheel");
        // Each segment's percent must equal how often its key appears in ListRandomItemSpin, so
        // the draw list repeats each key percent times.
        foreach (ItemSpine segment in wheel.ListItemSpine)
            Assert.Equal(segment.percent, wheel.ListRandomItemSpin.Count(k => k == segment.KeyItem));

        // Seeds that land on: a skin (Monster), a weapon (baseball), a jump style, gold, more turns
        // (which gives the spin back).
        foreach (int seed in new[] { 0, 2, 8, 1, 17 })
        {
            // The prefs are snapshotted before each spin; keys that appear afterwards with the
            // value 1 are what the spin unlocked.
            var before = UnityHost.Prefs().ToDictionary(p => p.Key, p => p.Value);
            int spins = Play.Storage.GetNumberSpinning();
            UnityEngine.Random.InitState(seed);
            Play.Do("click BtnSpin", "frames 300");
            // Each spin costs one except seed 17, the extra-turn segment, which gives the spin
            // back.
            Assert.Equal(seed == 17 ? spins : spins - 1, Play.Storage.GetNumberSpinning());
            if (seed == 17) Assert.Equal("You win one more turn !", Play.Get<Text>("GiftWheel/txtContent").text);
            string[] unlocked = UnityHost.Prefs().Where(p => !before.ContainsKey(p.Key) && Equals(p.Value, 1)).Select(p => p.Key).ToArray();
            Play.Do("click btnOk", "frames 150");
            Assert.False(Active("GiftWheel"));
            if (seed == 0) Assert.Equal(new[] { "skin_monster" }, unlocked);
            if (seed == 2) Assert.Equal(new[] { "baseball_key" }, unlocked);
            if (seed == 8) Assert.Single(unlocked, k => Resources.LoadAll<JumpTypeObjectableScript>("JumpType").Any(j => j.NameJump == k));
            if (seed == 17) Assert.Empty(unlocked);
            // Gold carries over between iterations. It stays 0 until seed 1 pays 300 on OK, and
            // seed 17, which runs after it, adds nothing, so the total stays 300.
            Assert.Equal(seed == 1 || seed == 17 ? 300 : 0, Play.Storage.getGold());
        }
        Play.NoErrors();
    }

    /// <summary>Runs <paramref name="body"/> where digits are grouped with '.' and decimals marked with ','.</summary>
    internal static void InDotGroupedCulture(Action body)
    {
        CultureInfo before = CultureInfo.CurrentCulture;
        // The invariant culture is read-only, so a clone is changed; only its group and decimal
        // separators differ.
        CultureInfo dotted = (CultureInfo)CultureInfo.InvariantCulture.Clone();
        dotted.NumberFormat.NumberGroupSeparator = ".";
        dotted.NumberFormat.NumberDecimalSeparator = ",";
        CultureInfo.CurrentCulture = dotted;
        // The finally block puts the old culture back even when the body fails, so later tests
        // format numbers as before.
        try { body(); }
        finally { CultureInfo.CurrentCulture = before; }
    }

    [Fact]
    public void GoldLabelsKeepEveryDigitGroupWhereTheGroupSeparatorIsADot() => InDotGroupedCulture(() =>
    {
        Play.NewGame();
        Play.Storage.setPlayedbefore(true);
        // Spin and level select are both opened first so that both gold labels exist. The setGold
        // that follows must update both labels, with 12345 grouped as "12.345".
        Play.Do("call UIStartScreen SpinOn", "frames 1", "call UIStartScreen Adventure_Click", "frames 1");
        Play.Storage.setGold(12345);
        Assert.Equal("12.345", Play.Get<Text>("Spin/txtGold").text);
        Assert.Equal("12.345", Play.Get<Text>("BGSelectMap/txtGold").text);
        Play.NoErrors();
    });

    [Fact]
    public void TodaysDailyRewardIsOpenAndPaysAndClosesThePanel()
    {
        Play.NewGame();
        // The panel is switched on by hand because a launch shows it only on weekdays.
        Play.Find("pnDailyReward").SetActive(true);
        Play.Do("frames 1");
        foreach (UIBtnDailyReward day in Play.Find("pnDailyReward").GetComponentsInChildren<UIBtnDailyReward>())
        {
            // Only today's button is enabled and unlocked, and Sunday's button never is.
            bool today = day._MyDay.ToString() == DateTime.Now.DayOfWeek.ToString() && day._MyDay != UIBtnDailyReward.CurrentDay.Sunday;
            Assert.Equal(today, day.GetComponent<Button>().enabled);
            Assert.Equal(!today, day.PnLock.activeSelf);
        }

        string open = DateTime.Now.DayOfWeek == DayOfWeek.Sunday ? null : DateTime.Now.DayOfWeek.ToString();
        if (open != null) Play.Do("click pnDailyReward/" + open);
        else Play.Do("call pnDailyReward/Monday BtnDailyClick 100");
        // The reward is 100 times the day's enum value plus one. For example, a day whose value is
        // 2 pays 300. On Sunday, Monday's handler is called directly with 100, which pays 100.
        int paid = open == null ? 100 : 100 * ((int)Enum.Parse<UIBtnDailyReward.CurrentDay>(open) + 1);
        Assert.Equal(paid, Play.Storage.getGold());
        Assert.False(Active("pnDailyReward"));
        Play.NoErrors();
    }

    [Fact]
    public void AdButtonsAppearOnceAnAdIsReadyAndPaySpinAndGold()
    {
        Play.NewGame();
        Assert.False(Active("btnFreeSpin"));
        Assert.False(Active("btnSpin250Gold"));
        // The ad buttons stay hidden until an ad is ready, which happens within 151 frames.
        Play.Do("frames 151");
        Assert.True(Active("btnFreeSpin"));
        Assert.True(Active("btnSpin250Gold"));

        // The free-spin ad adds 1 to the starting spin, giving 2, and the gold ad pays 250; each
        // button hides after use. ButtonWatchVideo in the spin panel then adds one more spin,
        // giving 3.
        Play.Do("click btnFreeSpin", "frames 1");
        Assert.Equal(2, Play.Storage.GetNumberSpinning());
        Assert.False(Active("btnFreeSpin"));
        Play.Do("click btnSpin250Gold", "frames 1");
        Assert.Equal(250, Play.Storage.getGold());
        Assert.False(Active("btnSpin250Gold"));

        Play.Do("click btnSpinOn", "frames 1");
        Assert.True(Active("ButtonWatchVideo"));
        Play.Do("click ButtonWatchVideo");
        Assert.Equal(3, Play.Storage.GetNumberSpinning());
        Play.NoErrors();
    }

    [Fact]
    public void TheFlashSaleDrawsAPackOnTheSecondLaunchAndItsButtonOpensThatPack()
    {
        // The sale flag is static, so it is cleared here to keep a sale drawn by an earlier test
        // from carrying into this one.
        NoSalePlaying();
        Play.NewGame();
        Assert.False(Active("FlashSales/BtnFlashSales"));
        Play.Restart();
        Play.Do("frames 1");
        // SALE_INDEX holds the pack that was drawn, and exactly one of Pack0 to Pack2 must be
        // active: that one.
        int drawn = PlayerPrefs.GetInt("SALE_INDEX");
        Assert.Equal(new[] { drawn }, Enumerable.Range(0, 3).Where(i => Active("Pack" + i)));
        Assert.True(Active("FlashSales/BtnFlashSales"));
        // The countdown reads hours:minutes:seconds under five hours. It is the only Text in the
        // scene with two colons.
        Assert.Matches(@"^0[0-4]:[0-5]\d:[0-5]\d$", Play.Get<Text>("FlashSales/BtnFlashSales/txtTimeRemain").text);
        Assert.Single(UnityEngine.Object.FindObjectsOfType<Text>(), t => t.text.Split(':').Length == 3);

        // Closing the pack with its X button and then pressing the sale button reopens the same
        // pack.
        Play.Do("call Pack" + drawn + " btnX_Click");
        Assert.False(Active("Pack" + drawn));
        Play.Do("click FlashSales/BtnFlashSales");
        Assert.Equal(new[] { drawn }, Enumerable.Range(0, 3).Where(i => Active("Pack" + i)));

        // A later launch in the sale window opens the stored pack (not 0, which an unwritten key gives).
        int other = drawn == 1 ? 2 : 1;
        PlayerPrefs.SetInt("SALE_INDEX", other);
        Play.Restart();
        Play.Do("click FlashSales/BtnFlashSales");
        Assert.Equal(new[] { other }, Enumerable.Range(0, 3).Where(i => Active("Pack" + i)));
        Play.NoErrors();
    }

    [Fact]
    public void TheSaleButtonsFollowTheLaunchCountDayAndWindow()
    {
        NoSalePlaying();
        Play.NewGame();
        Play.Restart();
        int now = DateTime.Now.Hour * 3600 + DateTime.Now.Minute * 60 + DateTime.Now.Second;
        // This stores a start time five hours back, wrapped into 0 to 86399 by adding 86400 before
        // the modulo. For example, at 03:00 (10800 seconds) it gives 82800. With this value the
        // button stays hidden; storing the current time shows it.
        PlayerPrefs.SetInt("SALE_LAST_TIME", (now - 5 * 3600 + 86400) % 86400);
        Play.Restart();
        Assert.False(Active("FlashSales/BtnFlashSales"));
        PlayerPrefs.SetInt("SALE_LAST_TIME", now);
        Play.Restart();
        Assert.True(Active("FlashSales/BtnFlashSales"));

        // The day of the last launch is moved back one day, and the button is still expected to
        // show.
        PlayerPrefs.SetString("logAppDate", DateTime.Now.Date.AddDays(-1).ToString("yyyy-MM-dd"));
        Play.Restart();
        Assert.True(Active("FlashSales/BtnFlashSales"));
    }

    [Fact]
    public void GoldPanelsOpenAndCloseAndExitEndsTheProgram()
    {
        Play.NewGame();
        Play.Do("call UIStartScreen pnBuyGold_Click");
        Assert.True(Active("pnBuyGold"));
        Play.Do("call UIOffpanel OffPnClick");
        Assert.False(Active("pnBuyGold"));

        // With 0 gold, ExtraBonusSpin opens pnNotEnoughGold. Its buy button swaps that panel for
        // pnBuyGold, and its no button closes it.
        Play.Do("call Spin ExtraBonusSpin", "call pnNotEnoughGold btnBuyGold_Click");
        Assert.False(Active("pnNotEnoughGold"));
        Assert.True(Active("pnBuyGold"));
        Play.Do("call pnBuyGold setOffPanelBuyGold", "call Spin ExtraBonusSpin", "call pnNotEnoughGold btnNo_Click");
        Assert.False(Active("pnBuyGold"));
        Assert.False(Active("pnNotEnoughGold"));

        Assert.False(UnityHost.QuitRequested);
        // btnExit_Click sets the host's QuitRequested flag.
        Play.Do("call UIStartScreen btnExit_Click");
        Assert.True(UnityHost.QuitRequested);
        Play.NoErrors();
    }

    [Fact]
    public void OneSignalIsInitialisedOnStart()
    {
        // The old builder is kept and the display type is set to InAppAlert beforehand, so the
        // asserts show that starting the game built a new builder and set the display type to
        // Notification.
        OneSignal.UnityBuilder before = OneSignal.builder;
        OneSignal.inFocusDisplayType = OneSignal.OSInFocusDisplayOption.InAppAlert;
        Play.NewGame();
        Assert.NotSame(before, OneSignal.builder);
        Assert.Equal("YOUR_ONESIGNAL_APP_ID", OneSignal.builder.appID);
        Assert.NotNull(OneSignal.builder.notificationOpenedDelegate);
        Assert.True(OneSignal.initialized);
        Assert.Equal(OneSignal.OSInFocusDisplayOption.Notification, OneSignal.inFocusDisplayType);
    }
}
