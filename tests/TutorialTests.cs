using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class TutorialTests
{
    /// <summary>A new player's Adventure: the loading panel's 3 seconds, then the Tutorial scene.</summary>
    static void StartTutorial()
    {
        Play.NewGame();
        Play.Do("call UIStartScreen Adventure_Click", "frames 200");
        Assert.Equal("Tutorial", SceneManager.GetActiveScene().name);
    }

    /// <summary>One try: hold and release, the slow-motion zone, the tap on the target, the jump,
    /// landing on <paramref name="ground"/>, the countdown and its end (the animation event).</summary>
    static void Try(string ground)
    {
        Play.Do("call GameController PointerDown_Click", "frames 1", "call GameController PointerUp_Click", "frames 5",
            "trigger PlayerController SLOWMOTION", "frames 1", "mouse down 500 300 TouchScreen");
        Land(ground);
    }

    static void Land(string ground)
    {
        // The hint bar's clip has ended (its End event turns the animator off).
        Play.Do("call UITutorial_TopPn End", "frames 1", "mouse up 500 300 TouchScreen", "frames 5", "call PlayerController PlayerAnimsetoff", "frames 20",
            "collide BodyTop " + ground + " 20", "trigger PlayerController " + ground, "frames 250",
            "call CountinPanel ActiveResetPanel", "frames 1", "call UITutorial_TopPn Next");
    }

    static string Hint => Play.Get<Text>("UITutorial_TopPn/txtTop").text;

    /// <summary>The hint bar's animator runs, so its clip can call Next with the new hint.</summary>
    static bool HintPlays => Play.Get<Animator>("UITutorial_TopPn").enabled;

    [Fact]
    public void NewPlayerGoesThroughEveryStepAndThenAdventureOpensLevelSelect()
    {
        StartTutorial();
        for (int i = 1; i <= 3; i++)
        {
            Try("Target" + i);
            Assert.Equal("Jump to the RED AREA for 3 times(" + i + " / 3)", Hint);
            Assert.True(HintPlays);
            Assert.True(Play.Find("_GoodjobPn").activeSelf);
            Play.Do("click _GoodjobPn/btnOk", "frames 2");
        }
        Assert.True(Play.Find("pnHelp2").activeInHierarchy);

        // Step 1: bonus gold, then buying a jump style.
        Play.Do("call UITutorial_TopPn End", "click pnHelp2/btnOk");
        Assert.True(HintPlays);
        Play.Do("frames 2", "click BonusGold/btnOk", "frames 1");
        Assert.Equal(500, Play.Storage.getGold());
        Play.Do("click TutorialPucharse/btnChooseJump", "frames 2", "click items0", "frames 1", "click _BuyJumpPanel/btnBuy", "frames 1");
        Assert.Equal(400, Play.Storage.getGold());

        // Step 2: the bought style into the third slot, close, choose it, release.
        Play.Do("drag items0 JumpType2", "frames 1", "click btnXChooseJump", "frames 2");
        Assert.True(Play.Find("pnHelp3").activeSelf);
        Play.Do("click ChooseJump2", "frames 2");
        Assert.False(Play.Get<Image>("btnStart/ImgLock").enabled);
        Try("Target3");
        Assert.True(Play.Find("_CompletedPn").activeSelf);
        Assert.Contains("ISNEVERPLAY=1", Play.Do("prefs"));

        Play.Do("click _CompletedPn/btnOk", "frames 2", "call UIStartScreen Adventure_Click", "frames 200");
        Assert.Equal("StartScene", SceneManager.GetActiveScene().name);
        Assert.True(Play.Find("BGSelectMap").activeInHierarchy);
        Play.NoErrors();
    }

    [Fact]
    public void StepZeroCountsEachRedTargetOnceAndAMissShowsAgain()
    {
        StartTutorial();
        Assert.Contains("is not clickable", Play.Do("click ChooseJump2"));
        Assert.False(Play.Find("Target2").activeSelf);

        // Holding turns the hint aqua; the slow-motion zone freezes time until the tap.
        Play.Do("call GameController PointerDown_Click", "frames 1");
        Assert.Equal(Color.cyan, Play.Get<Text>("UITutorial_TopPn/txtTop").color);
        Play.Do("call GameController PointerUp_Click", "frames 5", "trigger PlayerController SLOWMOTION", "frames 1");
        Assert.Equal(0f, Time.timeScale);
        Play.Do("mouse down 500 300 TouchScreen");
        Assert.Equal(1f, Time.timeScale);

        // Landing on plain ground: again, nothing counted; OK restarts at step 0.
        Land("Place");
        Assert.Equal("Again !", Play.Get<Text>("_AgainPn/_txtCaption").text);
        Assert.False(Play.Find("_GoodjobPn").activeSelf);
        Play.Do("click _AgainPn/btnOk", "frames 2");
        Assert.True(Play.Find("pnHelp1").activeInHierarchy);
        Assert.True(HintPlays);

        Try("Target1");
        Assert.True(Play.Find("Target2").activeSelf);
        Play.Do("click _GoodjobPn/btnOk", "frames 2");
        // The same target again does not count.
        Try("Target1");
        Assert.True(Play.Find("_AgainPn").activeSelf);
        Assert.False(Play.Find("Target3").activeSelf);
        Play.NoErrors();
    }
}
