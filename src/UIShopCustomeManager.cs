/*
 * Costume shop list and its buy button. Awake loads every skin from SkinsManager. setonStart hides
 * the existing tiles and creates a new UIBtnBuyCostume tile under Content for each skin not owned.
 * Buyitem_Click buys whatever UIInfoShopCostume shows: it parses the price from the label, charges
 * the gold, stores the skin as owned and posts OnBuyCostumeID so the matching tile hides itself.
 */
using UnityEngine;
using Assets.Scripts.Singleton;

public class UIShopCustomeManager : MonoBehaviour {
    public UIInfoShopCostume _UIInfo;
    public GameObject btnShopCustomePref;
    public skinsObjectableScript[] ListSkin;
    public Transform Content;
    public GameObject pnShopBuyGold;
    public UIShopCustomeManager()
    {

    }

    public void Awake()
    {
        ListSkin = Singleton<SkinsManager>.Instance.LoadAllSkinObject();
    }
    /// <summary>
    /// Old tiles are only deactivated, not destroyed, so each call to setonStart adds a new set of
    /// tiles beside the hidden ones.
    /// </summary>
    public void OffChildContents()
    {
        for (int i = 0; i < Content.childCount; i++)
        {
            Content.GetChild(i).gameObject.SetActive(false);
        }
    }

    public void setonStart()
    {
        OffChildContents();
        foreach (skinsObjectableScript _skinObj in ListSkin)
        {
            bool checkGet = Singleton<StorageShopCustome>.Instance.CostumeGetState(_skinObj.Key);
            if (checkGet == false)
            {
               GameObject obj =  MonoBehaviour.Instantiate(btnShopCustomePref) ;
                obj.transform.SetParent(Content);
                // SetParent keeps world scale by default, so the local scale is set back to 1 to
                // stop the tile inheriting the canvas scaling.
                obj.transform.localScale = new Vector3(1, 1, 1);
                UIBtnBuyCostume obBtn =  obj.GetComponent<UIBtnBuyCostume>();
                obBtn.setonStart(_skinObj); 
            }
        }
    }
    public void Buyitem_Click()
    {
        SoundManager.PlaySFX(SoundManager.Load("Button click"), false, 0, float.MaxValue, float.MaxValue, new Vector3());
        if (_UIInfo != null)
        {
            print(_UIInfo._key);
            string key = _UIInfo._key;

            // int.Parse throws if the label does not hold a whole number.
            int Cost = int.Parse(_UIInfo.txtCost.text);
            int currentGold = Singleton<StorageLocal>.Instance.getGold();
           
            if (currentGold >= Cost)
            {
                currentGold -= Cost;
                Singleton<StorageLocal>.Instance.setGold(currentGold);
                print("post event");
                Singleton<StorageShopCustome>.Instance.CostumeSetState(key, true);
                EventDispatcherExtension.PostEvent(this, EventID.OnBuyCostumeID, key);
                // After the reset, the info panel's key and price are those of the default skin,
                // with cost 0.
                _UIInfo.setonStart(null);
            }
            else
            {
                pnShopBuyGold.SetActive(true);
            }
           
        }
    }
   
}
