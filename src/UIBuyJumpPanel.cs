/*
 * Confirmation panel for buying a jump type. setonStart fills the prompt, the cost and the jump
 * name. ClickBuy charges the gold, stores the jump as bought, refreshes every items and Draggable
 * object found in Start, posts OnPlayerClickBuyedJumpType and closes; if gold is short it opens
 * the buy-gold panel instead.
 */
using UnityEngine;
using Assets.Scripts.Singleton;
using UnityEngine.UI;
public class UIBuyJumpPanel : MonoBehaviour {

    public Text txtContent;
    private int Cost;
    private items[] listitem;
    private Draggable[] ListDrable;
    public Image ImgContent;
    public GameObject pnBuyGold;
    string NameJump = string.Empty;
	// Use this for initialization
	void Start () {
        listitem =FindObjectsOfType<items>(); 
        ListDrable = FindObjectsOfType<Draggable>();
	}
    public void setonStart(int cost, Image _ImgContent, string _NameJump)
    {
        // Example: a cost of 50 and the name Double give the text: Are you sure buy"Double" with
        // 50$.
        txtContent.text ="Are you sure buy\"" +_NameJump+"\" with " +cost + "$";
        Cost = cost;
        NameJump = _NameJump;
        ImgContent = _ImgContent;
    }
    public void ClickBuy()
    {
        int bootgoldstorage = Singleton<StorageLocal>.Instance.getGold();
        if(bootgoldstorage>=Cost)
        {
             bootgoldstorage-= Cost;
             Singleton<StorageLocal>.Instance.setGold(bootgoldstorage);
             Singleton<StorageLocal>.Instance.setIDJumpBuyed(NameJump, 1);
            // The refreshes run after the bought flag is written so each object reads the new
            // state.
            foreach (items _iTem in listitem)
            {
                _iTem.setonStart();
            }
            foreach (Draggable drag in ListDrable)
            {
                drag.setOnStart();
            }
            EventDispatcherExtension.PostEvent(this, EventID.OnPlayerClickBuyedJumpType);
            ClickCancle();
        }
        else
        {
            pnBuyGold.SetActive(true);
        }
     }

    public void ClickCancle()
    {
        gameObject.SetActive(false);
    }
  
}
