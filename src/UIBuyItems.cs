/*
 * Shows one row of the item shop. Awake fills the row from its ItemObjectableScript, then reads
 * the bought flag for the item's key from StorageLocal (0 not bought, 1 bought) and shows the buy
 * button and lock to match. Update keeps the lock and Canbuy in step with isbuyed every frame. A
 * click fills the shared info panel and gives price and key to the UIBuyItemClick button if the
 * item can be bought. For a bought item, the click marks it with the key image and applies its
 * ItemState to the player.
 */
using UnityEngine;
using Assets.Scripts.Singleton;
using UnityEngine.UI;
public class UIBuyItems : MonoBehaviour {



    public string Kg = "0";
    public ItemObjectableScript _MyItem;
    public Text NameItems;
    public Image Avatar;
    public int Cost;
    public Image ImgLock;
    public Image ImgKey;
    public float Dame;
    public int isbuyed;
    public bool Canbuy;
    public string nameItem_key;
    
    public Text txtNameItemInfo;
    public Image ImgNote;
    public Text txtNote;
    public Text txtCostNote;
    public GameObject ButtonBuy;
    public PlayerController.ItemState _ItemState;

    public bool isDefault;
    public Sprite _SpriteLock;
    public Sprite _SpriteKey;
    public Sprite SpriteNormalInfo;
    UIBuyItems[] _UIBuyItem;
    Outline _outline;
	
    string normal = "normal_key";
    bool isActive;
	// Use this for initialization
	void Awake () {
        // All rows are gathered here so a click can clear the key image on every other row; rows
        // created after this Awake are not in the array.
        _UIBuyItem = FindObjectsOfType<UIBuyItems>();
        
        _outline = GetComponent<Outline>();
        ImgLock.enabled = false;
        ImgKey.enabled = false;
        
        ImgLock.sprite = _SpriteLock;
        ImgKey.sprite = _SpriteKey;
        ImgNote.sprite = SpriteNormalInfo;
        // This uses the inspector values of Dame and Kg, because setInfomation has not yet copied
        // them from the item.
        txtNote.text = "Dame:" + Dame + "  Kg:" + Kg;
      

        // Must run before the bought flag is read, because it sets nameItem_key from the item
        // asset.
        setInfomation();
        isbuyed = Singleton<Assets.Scripts.Singleton.StorageLocal>.Instance.getIdItemsBuyed(nameItem_key);
        if (isbuyed == 0)
        {
            ButtonBuy.SetActive(true);
            ImgLock.enabled = true;
        }
        else
        {
            ButtonBuy.SetActive(false);
            ImgLock.enabled = false;
        }

    }

    public void setInfomation()
    {
        if (_MyItem != null)
        {
            NameItems.text = _MyItem.NameItem;
            Avatar.sprite = _MyItem.Icon;
            Cost = _MyItem.Cost;
            Dame = _MyItem.Dame;
            Kg = _MyItem.Kg;
            nameItem_key = _MyItem.Name_Key;

        }
        else
        {
            Singleton<Assets.Scripts.Singleton.StorageLocal>.Instance.getIdItemsBuyed("normal");
        }
    }
    /// <summary>
    /// UIBuyItemClick calls this after a purchase so isbuyed, and through Update the lock and
    /// Canbuy, follow the newly stored flag.
    /// </summary>
    public void setonStart()
    {
        if (_MyItem)
        {
           isbuyed=  Singleton<Assets.Scripts.Singleton.StorageLocal>.Instance.getIdItemsBuyed(_MyItem.Name_Key);
         }
        else
        {
            Singleton<Assets.Scripts.Singleton.StorageLocal>.Instance.getIdItemsBuyed("normal");
        }
    }

	void Update () {
	    int goldstorage =  Singleton<StorageLocal>.Instance.getGold();
	    if(isbuyed==0)
	    {
	        ImgLock.gameObject.SetActive(true);
	        Canbuy = true;
	    }//neu ko dc mua
	    if (isbuyed == 1)
	    {
	        ImgLock.gameObject.SetActive(false);
	        Canbuy = false;
	    }
        // This is set after the checks above, so a default row shows as bought from the next frame
        // on and can be selected without buying it.
        if (isDefault)
        {
            isbuyed = 1;
        }
	}


    public void IsbuyItemClick()
    {
        SoundManager.PlaySFX(SoundManager.Load("Button click"), false, 0, float.MaxValue, float.MaxValue, new Vector3(), null);
        txtNameItemInfo.text = NameItems.text;
        if (_MyItem != null)
        {
            ImgNote.sprite = _MyItem.Avatar;
        }
        else
        {
            // A row with no item records the "normal" key as bought each time it is clicked.
            Singleton<Assets.Scripts.Singleton.StorageLocal>.Instance.setIDItemsBuyed("normal", 1);
            ImgNote.sprite = SpriteNormalInfo;
        }
        
        txtNote.text = "Dame:" + Dame + "  Kg: " + Kg;
        txtCostNote.text = Cost.ToString();
        // The buy button appears only when Update has set Canbuy and the row is still unbought.
        if(Canbuy && isbuyed ==0)
        {
            UIBuyItemClick Buy = ButtonBuy.GetComponent<UIBuyItemClick>();
            Buy.setonStart(Cost,nameItem_key);
            ButtonBuy.SetActive(true);
        }
        else
        {
            ButtonBuy.SetActive(false);
        }
        if(isbuyed==1)
        {
            // Only one row shows the key image: every row is cleared first, then this row's image
            // is enabled.
            foreach (UIBuyItems _uiBuy in _UIBuyItem)
            {
                _uiBuy.GetComponent<UIBuyItems>().ImgKey.enabled = false;
            }
            ImgKey.enabled = true;
            // This needs an object tagged Player with a PlayerController in its children. The
            // choice is also stored in StorageLocal so it lasts beyond this panel.
            PlayerController p = GameObject.FindGameObjectWithTag("Player").GetComponentInChildren<PlayerController>();
            Singleton<StorageLocal>.Instance._ItemPlayeChoosed = _ItemState;
            p.CurrentStateItems = _ItemState;
            p.ChangeItemState();
        }

    }
	
}
