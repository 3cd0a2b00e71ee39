/*
 * Shows one owned skin as a wardrobe tile. UIWardrobe calls setonStart with the skin; the tile
 * shows the icon, reads whether storage marks the skin as chosen and, if it is, shows the chosen
 * marker and posts its own click. A click posts OnClickbtnWaredrop with the skin so the wardrobe
 * panels can react. An OnReLoadoOutline event whose key matches this tile's skin turns the marker
 * on.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using Assets.Scripts.Singleton;
[Serializable]
public class UIBtnBoxChooseActive : MonoBehaviour {

    public Image _ImgisChoosed;
   [HideInInspector]
    public string KeySkin = string.Empty;
    public bool isactived, ischoosed;
    public skinsObjectableScript _MySkin;
    public Image Avatar;
    void Awake()
    {
        EventDispatcherExtension.RegisterListener(this, EventID.OnReLoadoOutline, (param) => OnReLoadoOutlineEvent((String)param));
    }
    void OnReLoadoOutlineEvent(string key)
    {
        // Only a matching key changes anything; tiles for other skins keep their current marker
        // state.
        if (_MySkin != null && _MySkin.Key == key)
        {
            
            ischoosed = true;
            _ImgisChoosed.enabled = true;
        }
        else
        {

        }
    }
	void Start ()
    {
        
	}
	
	public void setonStart(skinsObjectableScript _skin)
	{
        Avatar.sprite = _skin.Icon;
        _MySkin = _skin; 
        if(_skin!=null)
        {
             ischoosed = Singleton<StorageShopCustome>.Instance.GetCostumeisChoosed(_skin.Key);
        }
        
        _ImgisChoosed.enabled = ischoosed;
        // Posting the click for the chosen tile makes the info panel and equip buttons show the
        // equipped skin as soon as the list is built.
        if(ischoosed)
        {
            btnInfoWare_Click();
        }
	}
    public void btnInfoWare_Click()
    {
        SoundManager.PlaySFX(SoundManager.Load("Button click"), false, 0, float.MaxValue, float.MaxValue, new Vector3());
        EventDispatcherExtension.PostEvent(this, EventID.OnClickbtnWaredrop, _MySkin);
    }
	
}
