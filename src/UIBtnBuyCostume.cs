/*
 * Shows one shop tile for a skin that is not yet bought. setonStart stores the skin, shows its
 * icon at native size and calls CheckBuyedActiveBtn. That check hides the tile if storage says the
 * skin is owned; otherwise it sets the UIShopCostumeKey badge by comparing current gold with the
 * skin's cost. The tile checks again when OnBuyCostumeID names its key, and a click posts
 * OnClickbtnCostume so UIInfoShopCostume shows the skin.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using Assets.Scripts.Singleton;
[Serializable]
public class UIBtnBuyCostume : MonoBehaviour {
    public skinsObjectableScript _MyInfo;
    public Image _Icon;
    public UIShopCostumeKey _UIShopKey;
    void Awake()
    {
        EventDispatcherExtension.RegisterListener(this, EventID.OnBuyCostumeID, (param) => OnbuyCostumeID((string)param));
    } 
    void OnbuyCostumeID(string param)
    {
        if(_MyInfo !=null && _MyInfo.Key == param)
        {
            CheckBuyedActiveBtn();
        }
    }
    
    public void setonStart(skinsObjectableScript MyInfo)
    {
        _MyInfo = MyInfo;
        _Icon.sprite = MyInfo.Icon;
        _Icon.SetNativeSize();
       CheckBuyedActiveBtn();
    }
	
	// Update is called once per frame
	void Update () {
	
	}
    public void btnAvatar_Click()
    {
        SoundManager.PlaySFX(SoundManager.Load("Button click"), false, 0, float.MaxValue, float.MaxValue, new Vector3());
        EventDispatcherExtension.PostEvent(this,EventID.OnClickbtnCostume,_MyInfo);
    }
    public void CheckBuyedActiveBtn()
    {
        bool checkmua = Singleton<StorageShopCustome>.Instance.CostumeGetState(_MyInfo.Key);
        // An owned skin deactivates its tile, so after the purchase event the bought skin drops
        // out of the visible shop list.
        gameObject.SetActive(!checkmua);
        if (checkmua == false)
        {
            int goldstogare = Singleton<StorageLocal>.Instance.getGold();
            // Example: with 500 gold, a skin costing 500 gets the can-buy sprite and one costing
            // 501 gets the normal sprite.
            if (goldstogare >= _MyInfo.Cost)
            {

                _UIShopKey.setBuyed(true);
            }
            else
            {
                _UIShopKey.setBuyed(false);
            }
        }
    }
}
