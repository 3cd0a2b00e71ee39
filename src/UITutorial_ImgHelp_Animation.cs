/*
 * Animates the tutorial help image. A jump click sets the Help1 animator flag, restarts and shows
 * the clock, and posts OnPlayerNeedLockBtnStart with true. Pointer up posts
 * OnPlayerCompletedTutorial and hides both the clock and this object.
 */
using UnityEngine;
using UnityEngine.UI;
public class UITutorial_ImgHelp_Animation : MonoBehaviour
{
    Animator _MyAnim;
    public GameObject Clock;
    private void Awake() {
        this.RegisterListener(EventID.OnPlayerClickTichJump,OnPlayerClickTichJumpEvent);
        this.RegisterListener(EventID.OnPlayerPointerUp,OnPlayerPointerUpEvent);
       
    }

    void OnPlayerPointerUpEvent(object obj)
    {
        this.PostEvent(EventID.OnPlayerCompletedTutorial,true);
        Clock.SetActive(false);
        this.gameObject.SetActive(false);
    }
    void OnPlayerClickTichJumpEvent(object obj)
    {
        // _MyAnim is only assigned in Start, so this handler needs Start to have run before the
        // first jump-click event.
        _MyAnim.SetBool("Help1",true);
        Clock.GetComponent<Animator>().Rebind();
        Clock.SetActive(true);
        this.PostEvent(EventID.OnPlayerNeedLockBtnStart,true);
    }
    // Start is called before the first frame update
    void Start()
    {
        _MyAnim = GetComponent<Animator>();
    }
    private void OnDestroy() {
        this.RemoveEvent(EventID.OnPlayerClickTichJump,OnPlayerClickTichJumpEvent);
        this.RemoveEvent(EventID.OnPlayerPointerUp,OnPlayerPointerUpEvent);
    }
}
