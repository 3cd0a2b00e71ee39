/*
 * Costume screen with two tabs, the shop and the wardrobe box. Awake caches both panel scripts,
 * listens for gold changes and writes the current gold to the label; Start opens the shop tab.
 * Each tab click hides both panels, shows one and has its script rebuild its list. The gold
 * listener is removed in OnDestroy so a destroyed label is not written to.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.Singleton;
public class UIClothesPanelController : MonoBehaviour {

    public Text txtGold;
    public GameObject ShopCostumePanel;
    public GameObject BoxPanel;
    private UIShopCustomeManager _UIShopManager;
    private UIWardrobe _UIWare;
    private void Awake()
    {
        _UIShopManager = ShopCostumePanel.GetComponent<UIShopCustomeManager>();
        _UIWare = BoxPanel.GetComponent<UIWardrobe>();
        EventDispatcherExtension.RegisterListener(this, EventID.OnChangeGold, OnchangGoldEvent);
        int goldstorage = Assets.Scripts.Singleton.Singleton<Assets.Scripts.Singleton.StorageLocal>.Instance.getGold();
        // "n0" adds the culture's group separators and no decimals, so 12345 becomes "12,345".
        txtGold.text = goldstorage.ToString("n0");
    }
	void Start ()
    {
        ShopCostumePanel.SetActive(true);
        _UIShopManager.setonStart();
	}
    /// <summary>
    /// The event payload must be a boxed int holding the new gold total.
    /// </summary>
    void OnchangGoldEvent(object obj)
    {
        int gold = (int)obj;
        txtGold.text = gold.ToString("n0");

    }
    private void OnDestroy()
    {
        this.RemoveEvent(EventID.OnChangeGold, OnchangGoldEvent);
    }
    void offShop()
    {
        ShopCostumePanel.SetActive(false);
        BoxPanel.SetActive(false);
    }
    public void ShopCostume_Click()
    {
        SoundManager.PlaySFX(SoundManager.Load("Button click"), false, 0, float.MaxValue, float.MaxValue, new Vector3());
        // Hiding both panels first means only the chosen tab is visible, whichever tab was open
        // before.
        offShop();
        ShopCostumePanel.SetActive(true);
        _UIShopManager.setonStart();
    }
    public void BoxPanel_Click()
    {
        SoundManager.PlaySFX(SoundManager.Load("Button click"), false, 0, float.MaxValue, float.MaxValue, new Vector3());
        offShop();
        BoxPanel.SetActive(true);
        _UIWare.SetonStart();
    }
 

}
