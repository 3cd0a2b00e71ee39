using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// What the Tutorial scene adds to the level scene: the step panels (UITutorial_Controller), the
/// hint bar, the result panels of the countdown, the bonus-gold / buying panel, the jump-choosing
/// hand and locks, and the red targets on the map.
/// </summary>
public static partial class LevelScenes
{
    /// <summary>The red targets, one after another on the landing ground.</summary>
    static readonly Vector3[] TargetPositions = { new Vector3(44, -4, 0), new Vector3(50, -4, 0), new Vector3(56, -4, 0) };

    static void BuildTutorial()
    {
        UITutorialManager manager = gc.gameObject.AddComponent<UITutorialManager>();

        // The red targets the player must reach (Place, so landing there counts); each posts
        // OnPlayerCollisionTargetHelp1 when the player's body first lands on it.
        GameObject[] targets = new GameObject[TargetPositions.Length];
        for (int i = 0; i < targets.Length; i++)
        {
            targets[i] = Build.Obj("Target" + (i + 1), null, "Place");
            targets[i].AddComponent<BoxCollider2D>();
            targets[i].AddComponent<UITutorial_TargetHelp1>();
            targets[i].transform.position = TargetPositions[i];
        }

        UITutorial_Controller tut = Build.Add<UITutorial_Controller>("_TutorialPn", canvas);
        manager._TutorialPn = tut.gameObject;
        tut.TargetsPnHelp1 = targets;
        UITutorial_PnHelp1_Child help1 = Build.Add<UITutorial_PnHelp1_Child>("pnHelp1", tut.transform);
        tut.pnHelp1 = help1.gameObject;
        help1._ChildHelp1 = Build.Add<UITutorialListenPlayerPress>("_ChildHelp1", help1.transform).gameObject;
        UIToturial_PushiImage push = Build.Add<UIToturial_PushiImage>("UIToturial_PushiImage", help1.transform);
        push.gameObject.AddComponent<Animator>();
        push.gameObject.AddComponent<Image>();
        tut.pnHelp2 = Build.Obj("pnHelp2", tut.transform);
        Btn("btnOk", tut.pnHelp2.transform, tut.OkHelp2_Click);
        // Step 2 shows while _TutorialPn is hidden (OkHelp2_Click hides it), so it sits beside it;
        // inactive until then, as its listeners must not hear the earlier steps.
        UITutorial_ChooseJumped help3 = Build.Add<UITutorial_ChooseJumped>("pnHelp3", canvas);
        tut.pnHelp3 = Hidden(help3.gameObject);
        UITutorial_ImgHelp_Animation imgHelp = Build.Add<UITutorial_ImgHelp_Animation>("UITutorialImgHelp", help3.transform);
        imgHelp.gameObject.AddComponent<Animator>();
        help3.UITutorialImgHelp = imgHelp.gameObject;
        imgHelp.Clock = Hidden(Build.Add<Animator>("Clock", imgHelp.transform).gameObject);

        UITutorial_TopPn top = Build.Add<UITutorial_TopPn>("UITutorial_TopPn", canvas);
        top.gameObject.AddComponent<Animator>();
        Build.Set(top, "txtTop", Build.Add<Text>("txtTop", top.transform));
        Build.Set(top, "_normalColor", Color.white);
        Build.Set(top, "_AquaColor", Color.cyan);

        UITutorialPucharse purchase = Build.Add<UITutorialPucharse>("TutorialPucharse", canvas);
        Transform pt = purchase.transform;
        tut.TutorialPucharse = purchase.gameObject;
        purchase.BonusGold = Build.Obj("BonusGold", pt);
        purchase.txtGold = Build.Add<Text>("txtGold", purchase.BonusGold.transform);
        Btn("btnOk", purchase.BonusGold.transform, purchase.btnOk_Click);
        purchase.PucharseWeapon = Build.Obj("PucharseWeapon", pt);
        purchase.PucharseChooseJump = Build.Obj("PucharseChooseJump", pt);
        purchase.btnWeapon = LockButton("btnWeapon", pt, ui.PanelChooseItem_Click);
        purchase.btnChooseJump = LockButton("btnChooseJump", pt, ui.PanelChooseJump_Click);
        Hidden(purchase.gameObject);

        UItutorial_Goodjob_Controller results = ui.CountinPanel.AddComponent<UItutorial_Goodjob_Controller>();
        results._GoodjobPn = ResultPanel("_GoodjobPn", tut, true);
        results._AgainPn = ResultPanel("_AgainPn", tut, false);
        results._CompletedPn = Build.Obj("_CompletedPn", canvas);
        Btn("btnOk", results._CompletedPn.transform, gc.LoadStartScene_Click);
        Hidden(results._CompletedPn);

        // Locks on the HUD and the jump chooser.
        UITutorialIsLockBtnStart lockStart = ui.btnStart.AddComponent<UITutorialIsLockBtnStart>();
        lockStart.ImgLock = Build.Add<Image>("ImgLock", ui.btnStart.transform);
        ui._ListChoose[ui._ListChoose.Length - 1].gameObject.AddComponent<UITutorial_ListenBlockbtnJump>();
        Transform chooseJump = ui.PanelChooseJump.transform;
        UITutorialJumpAnimatorController hand = Build.Add<UITutorialJumpAnimatorController>("UITutorialJumpAnimatorController", chooseJump);
        hand.gameObject.AddComponent<Animator>();
        hand.ImageHand = Build.Obj("ImageHand", hand.transform);
        chooseJump.Find("btnXChooseJump").gameObject.AddComponent<UITutorial_btnXChoosJump>();
        foreach (ChooseJump choose in ui._ListChoose)
        {
            choose.JumpType.AddComponent<UITutorialJumpTypeChoosed>();
        }
    }

    /// <summary>The good-job / again popup; OK restarts for the next try.</summary>
    static GameObject ResultPanel(string name, UITutorial_Controller tut, bool goodJob)
    {
        UITutorial_Goodjob panel = Build.Add<UITutorial_Goodjob>(name, canvas);
        panel._Tutorialpn = tut.gameObject;
        panel._GameController = gc.gameObject;
        panel.isGoodJob = goodJob;
        panel._txtCaption = Build.Add<Text>("_txtCaption", panel.transform);
        // As authored: the first popup shows before its Awake has registered the caption listener.
        panel._txtCaption.text = goodJob ? "WELL DONE !" : "Again !";
        Btn("btnOk", panel.transform, panel.GoodJob_Ok_Click);
        return Hidden(panel.gameObject);
    }

    static GameObject LockButton(string name, Transform parent, UnityEngine.Events.UnityAction click)
    {
        UILockButton lockButton = Build.Add<UILockButton>(name, parent);
        lockButton.ImgButton = lockButton.gameObject.AddComponent<Image>();
        lockButton.gameObject.AddComponent<Button>().onClick.AddListener(click);
        lockButton._ColorNormal = Color.white;
        lockButton._ColorLock = Color.gray;
        return lockButton.gameObject;
    }
}
