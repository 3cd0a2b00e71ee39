/*
 * Info panel in the wardrobe. It starts on the default name and sprite, and on each
 * OnClickbtnWaredrop event it shows the clicked skin's name, description and player avatar.
 * _Myskin keeps the last non-null skin shown, and that is the skin UIWardrobe.GetSkinsWillChoose
 * equips.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using Assets.Scripts.Singleton;
[Serializable]
public class UIWardrobeInfo : MonoBehaviour {

    public Text txtCostumeName;
    public Text txtDescription;
    public Image ImgInfo;
    [HideInInspector]
    public skinsObjectableScript _Myskin;
    private string _DefaultSkinName = "Default skin";
    public Sprite _DefSprite;
    void Awake()
    {
        EventDispatcherExtension.RegisterListener(this, EventID.OnClickbtnWaredrop, (param) => OnClickbtnWaredropEvent((skinsObjectableScript)param));
        txtCostumeName.text = _DefaultSkinName;
        txtDescription.text = string.Empty;
        ImgInfo.sprite = _DefSprite;
        ImgInfo.SetNativeSize();
    }
    void OnClickbtnWaredropEvent(skinsObjectableScript skin)
    {
        print("post Event click wared");
        SetonStart(skin);
    }
    public void SetonStart(skinsObjectableScript _MyInfo)
	{
	    if(_MyInfo!=null)
	    {
            _Myskin = _MyInfo;//gan lai nameSkin dc chon
	        txtCostumeName.text = _MyInfo.Name;
	        txtDescription.text = _MyInfo.description;
	        ImgInfo.sprite = _MyInfo.AvatarPlayer;
	        ImgInfo.SetNativeSize();
	    }
	    else
	    {
	        txtCostumeName.text = _DefaultSkinName;
	        txtDescription.text = string.Empty;
	        ImgInfo.sprite = _DefSprite;
	        ImgInfo.SetNativeSize();
	    }
		
	}
}
