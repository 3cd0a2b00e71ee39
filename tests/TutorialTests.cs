using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Xunit.Abstractions;

public class TutorialTests
{
    readonly ITestOutputHelper log;
    public TutorialTests(ITestOutputHelper log) { this.log = log; }

    void State(string at)
    {
        PlayerController p = UnityEngine.Object.FindObjectOfType<PlayerController>();
        GameController gc = UnityEngine.Object.FindObjectOfType<GameController>();
        TouchScreen t = UnityEngine.Object.FindObjectOfType<TouchScreen>();
        log.WriteLine($"{at}: ts={Time.timeScale} jumped={p.isjumped} fly={p.isFly} canInput={p.CanInputMouse} startRestart={gc.isStartRestart} canRestart={gc.isCanRestart} count={gc.countimetimeCaculatorBeforeReStart} touch: can={t.Cantouch} click={t.Clicking} dir={t.isChoosedDirec} dd={t.isChoosseDieced} pushjump={gc.CanPushtoJump} errs={UnityHost.Errors.Count}");
    }

    [Fact]
    public void Debug()
    {
        Play.NewGame();
        log.WriteLine(Play.Do("call UIStartScreen Adventure_Click", "frames 200", "call GameController PointerDown_Click", "frames 1", "call GameController PointerUp_Click", "frames 5"));
        State("after release");
        log.WriteLine(Play.Do("trigger PlayerController SLOWMOTION", "frames 1"));
        State("slowmo");
        log.WriteLine(Play.Do("mouse down 500 300 TouchScreen", "frames 1", "mouse up 500 300 TouchScreen", "frames 5"));
        State("tap");
        log.WriteLine(Play.Do("trigger PlayerController FLAG", "frames 20"));
        State("flag");
        log.WriteLine(Play.Do("collide BodyTop Target1 20", "trigger PlayerController Target1", "frames 20"));
        State("target");
        log.WriteLine(Play.Do("frames 250"));
        State("later");
        foreach (var e in UnityHost.Errors) log.WriteLine(e.ToString());
    }
}
