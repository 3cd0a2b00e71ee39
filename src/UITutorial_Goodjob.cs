/*
 * A feedback popup for the tutorial. On each target-collision event it sets its caption from
 * isGoodJob. Its OK handler runs the tutorial controller's Start, restarts the game through
 * GameController, shows the tutorial panel and hides itself. Only then does it post
 * OnPlayerClickOKTutorial.
 */
using UnityEngine;
using UnityEngine.UI;
public class UITutorial_Goodjob : MonoBehaviour
{
    public GameObject _Tutorialpn;
    public GameObject _GameController;
    UITutorial_Controller _Ctrl;
    GameController _GameCtrl;
    public Text _txtCaption;
    public bool isGoodJob=true;

    void Awake()
    {
        _Ctrl = _Tutorialpn.GetComponent<UITutorial_Controller>();
        // The scene needs an object tagged GameController that carries a GameController component,
        // or Awake throws.
        _GameCtrl = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
        this.RegisterListener(EventID.OnPlayerCollisionTargetHelp1, OnPlayerCollisionTargetHelp1Event);
    }

    void OnPlayerCollisionTargetHelp1Event(object obj)
    {
        if(isGoodJob)
        {
            _txtCaption.text = "WELL DONE !";
        }
        else
        {
          _txtCaption.text = "Again !";  
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }


    public void GoodJob_Ok_Click()
    {
        // This runs before _Tutorialpn is reactivated, so it uses State as the collision events
        // left it.
        _Ctrl.Start();
        _GameCtrl.btnReStart_Click();
        _Tutorialpn.SetActive(true);
        this.gameObject.SetActive(false);
        this.PostEvent(EventID.OnPlayerClickOKTutorial);
    }

    private void OnDestroy()
    {
        this.RemoveEvent(EventID.OnPlayerCollisionTargetHelp1, OnPlayerCollisionTargetHelp1Event);
    }
}
