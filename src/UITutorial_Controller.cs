/*
 * Moves the tutorial through three help panels using the static State (0, 1 or 2). Start shows the
 * panel for the current State and posts the matching button-lock events. Collision events report
 * the next target index. A valid index shows that target, and an index past the end of the array
 * only increments State. The X click sets State to 2, OkHelp2 hands over to the purchase tutorial,
 * and State returns to 0 on disable or destroy.
 */
using UnityEngine;
using UnityEngine.UI;

public class UITutorial_Controller : MonoBehaviour
{
    public GameObject pnHelp1;
    public GameObject pnHelp2;
    public GameObject pnHelp3;
    public GameObject TutorialPucharse;
    bool isready;
    string DescriptionBuyItem = "Let's buy some items!";
    /// <summary>
    /// State is static, so all instances share it, and it keeps its value across scene loads unless
    /// OnDisable or OnDestroy resets it.
    /// </summary>
    public static int State = 0;



    public GameObject[] TargetsPnHelp1;
    public int CountTarget;
    UIGameController _Ui;
    GameController _GameCtr;
    void Awake()
    {
        _Ui = this.GetComponent<UIGameController>();
        _GameCtr = GetComponent<GameController>();
        this.RegisterListener(EventID.OnPlayerCollisionTargetHelp1, OnPlayerCollisionTargetHelp1Event);
        this.RegisterListener(EventID.OnPlayerClickXChoosseJump, OnPlayerClickXChoosseJumpEvent);
        this.RegisterListener(EventID.OnPlayerPointerUp, OnPlayerPointerUpEvent);
        // Only the first target starts visible. If TargetsPnHelp1 is empty, the indexing below
        // throws IndexOutOfRangeException.
        foreach (GameObject target in TargetsPnHelp1)
        {
            target.SetActive(false);
        }
        TargetsPnHelp1[0].SetActive(true);
        CountTarget = 0;
    }

    void OnPlayerPointerUpEvent(object obj)
    {
        this.gameObject.SetActive(false);
    }
    void OnPlayerClickXChoosseJumpEvent(object obj)
    {

        State = 2;
        // Calling Start again shows panel 3 at once.
        Start();
    }

    void OnPlayerCollisionTargetHelp1Event(object obj)
    {
        print("zooooooo");
        this.PostEvent(EventID.OnPlayerPlayIsGoodjob,true);
        // The payload must be a boxed int. With three targets, payloads 1 and 2 show targets 1 and
        // 2, and payload 3 increments State. The new State only appears when Start is next called,
        // for example from UITutorial_Goodjob.GoodJob_Ok_Click.
        CountTarget = (int)obj;
        print(CountTarget);
        if (CountTarget < TargetsPnHelp1.Length)
        {
            TargetsPnHelp1[CountTarget].SetActive(true);

        }
        else
        {

            State++;
        }

    }
    public void Start()
    {
        if (State == 0)
        {

            pnHelp1.SetActive(true);
            pnHelp2.SetActive(false);
            pnHelp3.SetActive(false);
            this.PostEvent(EventID.OnPlayerBlockBtnJump3, true);

        }
        else if (State == 1)
        {
            pnHelp1.SetActive(false);
            pnHelp2.SetActive(true);
            pnHelp3.SetActive(false);
            this.PostEvent(EventID.OnPlayerNeedLockBtnStart, false);
            this.PostEvent(EventID.OnPlayerBlockBtnJump3, false);



        }
        else if (State == 2)
        {
            pnHelp1.SetActive(false);
            pnHelp2.SetActive(false);
            pnHelp3.SetActive(true);



        }
    }

    public void SetEnableChildObjectHelp1(bool isState)
    {
        // pnHelp1 must carry a UITutorial_PnHelp1_Child, or Child is null here.
        UITutorial_PnHelp1_Child Child = pnHelp1.GetComponent<UITutorial_PnHelp1_Child>();
        Child._ChildHelp1.SetActive(isState);
    }

    public void OkHelp2_Click()
    {
        // The payload is the caption text for the purchase step.
        this.PostEvent(EventID.OnPlayerClickHelp2, DescriptionBuyItem);
        TutorialPucharse.SetActive(true);
        this.gameObject.SetActive(false);

    }
    private void OnDestroy()
    {
        this.RemoveEvent(EventID.OnPlayerCollisionTargetHelp1, OnPlayerCollisionTargetHelp1Event);
        this.RemoveEvent(EventID.OnPlayerClickXChoosseJump, OnPlayerClickXChoosseJumpEvent);
        this.RemoveEvent(EventID.OnPlayerPointerUp, OnPlayerPointerUpEvent);
        State = 0;
    }

    void OnDisable()
    {
        // Disabling this object also resets State. Both the pointer-up handler and OkHelp2_Click
        // disable it, so the tutorial restarts at panel 1 on the next Start.
        State = 0;
    }
}
