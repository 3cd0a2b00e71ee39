/*
 * Resets a push indicator image on two dispatcher events. A jump click empties its fill and
 * restarts its Animator. OnPlayerpressed empties the fill and stops the Animator. Both listeners
 * are added in Awake and removed in OnDestroy.
 */
using UnityEngine;
using UnityEngine.UI;
public class UIToturial_PushiImage : MonoBehaviour
{
    Animator _Animator;
    Image _ImagePush;
    private void Awake() {
        _Animator =this.GetComponent<Animator>();
        _ImagePush = this.GetComponent<Image>();
        this.RegisterListener(EventID.OnPlayerpressed,OnPlayerPointerUpEvent);
        this.RegisterListener(EventID.OnPlayerClickTichJump,OnPlayerClickTichJumpEvent);
    }

    void OnPlayerClickTichJumpEvent(object obj)
    {
        _ImagePush.fillAmount=0;
        // Rebind returns the Animator to its default state, so the animation replays from the
        // start once it is enabled.
        _Animator.Rebind();
        _Animator.enabled=true;
    }

     void OnPlayerPointerUpEvent(object obj)
    {
        _ImagePush.fillAmount=0;
        _Animator.enabled=false;
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }
    private void OnDestroy() {
        this.RemoveEvent(EventID.OnPlayerpressed,OnPlayerPointerUpEvent);
        this.RemoveEvent(EventID.OnPlayerClickTichJump,OnPlayerClickTichJumpEvent);
    }
  
}
