/*
 * A tutorial step. On Start it shows the help image and posts OnPlayerNeedLockBtnStart with false.
 * It hides itself on the first OnPlayerPointerUp event. The listener is removed only in OnDestroy.
 */
using UnityEngine;
using UnityEngine.UI;
public class UITutorial_ChooseJumped : MonoBehaviour
{
    public GameObject UITutorialImgHelp;


    // Start is called before the first frame update

    void Start()
    {
        UITutorialImgHelp.SetActive(true);
        this.PostEvent(EventID.OnPlayerNeedLockBtnStart,false);
        this.RegisterListener(EventID.OnPlayerPointerUp,OnPlayerPointerUpEvent);

    }

    void OnPlayerPointerUpEvent(object obj)
    {
        this.gameObject.SetActive(false);
    }

    private void OnDestroy() {
        this.RemoveEvent(EventID.OnPlayerPointerUp,OnPlayerPointerUpEvent);
    }


}
