/*
 * Locks the button when the skin last clicked in the wardrobe is stored as chosen: the lock panel
 * shows and the Button component is disabled. Otherwise the lock panel hides and the button is
 * enabled again. Start uses the inspector value of isChoosed, and each OnClickbtnWaredrop event
 * reloads it from storage.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.Singleton;
public class UIbtnActiveBoxControl : MonoBehaviour {

    UIBtnBoxChooseActive _UIBtnBox;
    public Button _btnButton;
    public GameObject pnActiveLock;
    public bool isChoosed;
    [HideInInspector]
    private skinsObjectableScript _SkinisChoosed;
	// Use this for initialization
	void Start () {
        EventDispatcherExtension.RegisterListener(this, EventID.OnClickbtnWaredrop, (param) => OnClickbtnWaredropEvent((skinsObjectableScript)param));
       
	    _btnButton.GetComponent<Button>();
	    if (isChoosed)
	    {
	        pnActiveLock.SetActive(true);
	        _btnButton.enabled = false;
	    }
	    else
	    {
	        pnActiveLock.SetActive(false);
	        _btnButton.enabled = true;
	    }
	}
    void OnClickbtnWaredropEvent(skinsObjectableScript param)
    {
        _SkinisChoosed = param;
         // The event's skin must be non-null because its Key is read.
         isChoosed = Singleton<StorageShopCustome>.Instance.GetCostumeisChoosed(_SkinisChoosed.Key);
        SetonStart();
    }
    public void SetonStart()
    {
        if (isChoosed)
        {
            pnActiveLock.SetActive(true);
            _btnButton.enabled = false;
        }
        else
        {
            pnActiveLock.SetActive(false);
            _btnButton.enabled = true;
        }
    }
	
}
