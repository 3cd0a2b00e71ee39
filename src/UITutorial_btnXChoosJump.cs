/*
 * Turns the X button's Button component on or off from OnPlayerNeedUnLockbtnX events, whose
 * payload must be a bool. setIsLockBtn is public, so other code can set the same state directly.
 */
using UnityEngine;
using UnityEngine.UI;

public class UITutorial_btnXChoosJump : MonoBehaviour
{

   Button MyButton;
    private void Awake() {
        MyButton = GetComponent<Button>();
        this.RegisterListener(EventID.OnPlayerNeedUnLockbtnX,OnPlayerNeedUnLockbtnXEvent);
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    void OnPlayerNeedUnLockbtnXEvent(object obj)
    {
        bool isUnLock =(bool)obj;
        print("state:"+isUnLock);
        setIsLockBtn(isUnLock);
    }
    /// <summary>
    /// true enables the button and false disables it. MyButton comes from Awake, so do not call
    /// this before Awake has run.
    /// </summary>
    public void setIsLockBtn(bool isUnLock)
    {
        MyButton.enabled = isUnLock;
    }

    private void OnDestroy() {
        this.RemoveEvent(EventID.OnPlayerNeedUnLockbtnX,OnPlayerNeedUnLockbtnXEvent);
    }
}
