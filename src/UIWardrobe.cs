/*
 * Wardrobe box that lists the skins the player owns. SetonStart reloads all skins, hides the old
 * tiles and creates a UIBtnBoxChooseActive tile for each skin stored as owned. A tile click posts
 * OnClickbtnWaredrop, and this panel uses it to remember the skin and switch between the Equip and
 * UnEquip buttons. Equipping clears every skin's chosen flag, rebuilds the list, marks the skin
 * shown in UIWardrobeInfo as chosen, then posts OnReLoadoOutline and OnChangeSkinPlayer.
 * Unequipping clears the flag on the remembered skin and posts OnUnEquipClick.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.Singleton;

public class UIWardrobe : MonoBehaviour {
   public GameObject btnWaredrovepref;
   public GameObject btnUnEquip; 
   public GameObject btnEquip;
   public Transform Contents;
   private skinsObjectableScript[] ListSkins;
   public UIWardrobeInfo _UIwareDropInfo;

   public skinsObjectableScript _MySkin;
   void Awake()
   {
       ListSkins =  Singleton<SkinsManager>.Instance.LoadAllSkinObject();
       print("Listskin lenght:" + ListSkins.Length);


       // Tiles built here can post the click event for a chosen skin inside their setonStart,
       // before the listener below is registered, so that first post does not set this panel's
       // buttons.
       SetonStart();
       EventDispatcherExtension.RegisterListener(this, EventID.OnClickbtnWaredrop, (param) => OnClickbtnWaredropEvent((skinsObjectableScript)param));

   }
    void OnClickbtnWaredropEvent(skinsObjectableScript param)
    {
        _MySkin = param;
        // param must be non-null because its Key is read; its chosen flag decides whether Equip or
        // UnEquip is shown.
        bool isEquipped = Singleton<StorageShopCustome>.Instance.GetCostumeisChoosed(param.Key);
        if(isEquipped)
        {
            btnEquip.SetActive(false);
            btnUnEquip.SetActive(true);
        }
        else
        {
            btnEquip.SetActive(true);
            btnUnEquip.SetActive(false);
        }
    }
   public void offChildListSkins()
   {
       // Tiles are only deactivated, so each rebuild adds new tiles after the hidden ones.
       for (int i = 0; i < Contents.transform.childCount; i++)
       {
           Contents.transform.GetChild(i).gameObject.SetActive(false);
       }
   }
	public void SetonStart()
	{
        ListSkins = Singleton<SkinsManager>.Instance.LoadAllSkinObject();
       offChildListSkins();
	    foreach (skinsObjectableScript _s in ListSkins)
	    {
	        bool isOwned = false;
            isOwned = Singleton<StorageShopCustome>.Instance.CostumeGetState(_s.Key);
	        if(isOwned)
	        {
	            GameObject obj =Instantiate(btnWaredrovepref);
	            obj.transform.SetParent(Contents);
                obj.transform.localScale = new Vector3(1,1,1);
	            UIBtnBoxChooseActive script = obj.GetComponent<UIBtnBoxChooseActive>();
	            script.setonStart(_s);
	        }
	        else
	        {
	            print("chua mua");
	        }
            
	    }
	}
    public void btnActiveChooseCostume()
    {
        SoundManager.PlaySFX(SoundManager.Load("Button click"), false, 0, float.MaxValue, float.MaxValue, new Vector3());
        // Clearing first leaves at most one skin chosen, provided every chosen key is in
        // ListSkins.
        ClearAllChosen();
        // The rebuild runs before the new choice is stored, so the new tiles show no marker; the
        // OnReLoadoOutline event below then marks the matching tile.
        SetonStart();
        // The skin comes from the info panel's current selection, matched by key against
        // ListSkins.
        skinsObjectableScript skin = GetSkinsWillChoose();
        if(skin!=null)
        {
            Singleton<StorageShopCustome>.Instance.setCostumeisChoosed(skin.Key,true);
            EventDispatcherExtension.PostEvent(this,EventID.OnReLoadoOutline,skin.Key);
            EventDispatcherExtension.PostEvent(this, EventID.OnChangeSkinPlayer, skin);

            btnEquip.SetActive(false);
            btnUnEquip.SetActive(true);
        }
        else
        {
            
        }
    }

    public void btnOffEquip_Click()
    {
        SoundManager.PlaySFX(SoundManager.Load("Button click"), false, 0, float.MaxValue, float.MaxValue, new Vector3());
       
        // _MySkin is set only by the tile click event, so a tile must have been clicked before
        // this runs.
        bool isChosen = Singleton<StorageShopCustome>.Instance.GetCostumeisChoosed(_MySkin.Key);
        if (isChosen)
        { 
            Singleton<StorageShopCustome>.Instance.setCostumeisChoosed(_MySkin.Key, false);
            EventDispatcherExtension.PostEvent(this, EventID.OnUnEquipClick);
            btnUnEquip.SetActive(false);
            btnEquip.SetActive(true);
        }
        // The rebuild lets the tiles reflect the cleared flag.
        SetonStart();
    }

    void ClearAllChosen()
    {
        foreach (skinsObjectableScript _s in ListSkins)
        {
            bool isChosen = Singleton<StorageShopCustome>.Instance.GetCostumeisChoosed(_s.Key);
            if(isChosen)
            {

                Singleton<StorageShopCustome>.Instance.setCostumeisChoosed(_s.Key, false);
            }
        }
    }
    /// <summary>
    /// Returns the ListSkins entry whose key matches the info panel's skin, or null if the panel
    /// holds no skin or no key matches.
    /// </summary>
    skinsObjectableScript GetSkinsWillChoose()
    {
        if(_UIwareDropInfo._Myskin!=null)
        {
            foreach (skinsObjectableScript _s in ListSkins)
            {
                if (_s.Key == _UIwareDropInfo._Myskin.Key)
                {
                    return _s;
                }
            }
            return null;
        }
        return null;
    }
	
}
