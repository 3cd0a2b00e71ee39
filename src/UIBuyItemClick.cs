/*
 * Buy button for a shop item. UIBuyItems.IsbuyItemClick calls setonStart with the price and item
 * key, and BuyItemClick then either pays and stores the item as bought or opens the buy-gold
 * panel.
 */
using UnityEngine;
using Assets.Scripts.Singleton;
using UnityEngine.UI;
public class UIBuyItemClick : MonoBehaviour {
    public GameObject pnShopBuyGold;
    private int Cost;
    string NameItems = string.Empty;

    UIBuyItems[] _uiBuy;
	// Use this for initialization
	void Start () 
	{
        // Rows are collected once in Start, so only item rows that exist at that time are
        // refreshed after a purchase.
        _uiBuy = FindObjectsOfType<UIBuyItems>();
	}
    public void setonStart(int _Cost,string _nameitem_key)
    {
        Cost = _Cost;
        NameItems = _nameitem_key;
    }
     
	public void BuyItemClick()
    {
        SoundManager.PlaySFX(SoundManager.Load("Button click"), false, 0, float.MaxValue, float.MaxValue, new Vector3());
        int goldStorage = Singleton<StorageLocal>.Instance.getGold();
        if (goldStorage >=Cost)
        {
            // Example: with 300 gold and a cost of 120, 180 is stored and the key is marked as
            // bought with 1.
            goldStorage -= Cost;
            Singleton<StorageLocal>.Instance.setGold(goldStorage);

            Singleton<StorageLocal>.Instance.setIDItemsBuyed(NameItems,1);

            foreach (UIBuyItems row in _uiBuy)
            {
                row.setonStart();
            }
            // The button hides itself after a successful purchase.
            gameObject.SetActive(false);
        }
        else
        {
            pnShopBuyGold.SetActive(true);
        }
    }
 
}
