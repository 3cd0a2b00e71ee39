/*
 * Drives one jump-type shop entry. It copies the name, cost and description from its
 * JumpTypeObjectableScript. It shows a tick if StorageLocal records the jump as bought and a lock
 * otherwise, and resets every Draggable in the scene. ItemClick fills the shared description
 * texts. When gold covers the cost and the jump is not bought, it also opens the buy panel with
 * the cost and name.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.Singleton;
public class items : MonoBehaviour {
		public string NameJump=string.Empty;
	    public string ContentJump=string.Empty;
		public JumpTypeObjectableScript _MyJump;
		public Image ImgLock;
		public Image ImgKey;
		public Text txtNameJump;
		public int cost;
		public int isBuyedItem;
		public PlayerController.JumpState _JumpState; 
		public GameObject _BuyJumpPanel;
		public Text txtTop;
		public Text txtContent;
		public Text txtCost;
		public Draggable[] _listDrag;
		public bool CanBuy;
		public Sprite SpriteLock; 
		public Sprite SpriteTick;
		void Awake()
		{
				// Awake sets which sprite each image shows. Start and setonStart only turn the
				// images on and off.
				ImgLock.sprite = SpriteLock;
				ImgKey.sprite = SpriteTick;
		}
		void Start () {
				ImgKey.enabled = false;
				ImgLock.enabled = false;
				// This finds every Draggable in the scene, not only the children of this item.
				_listDrag = FindObjectsOfType<Draggable>();
				setInfomationJumpType ();
				NameJump = _MyJump.NameJump;
				// A return value of 1 means bought. Any other value shows the lock.
				isBuyedItem = Singleton<StorageLocal>.Instance.GetIdJumpBuyed (NameJump);
				if (isBuyedItem == 1) {
						ImgLock.enabled=false;
			ImgKey.enabled=true;
				} else {
						ImgLock.enabled=true;
			ImgKey.enabled=false;
				}
				foreach(Draggable _Draggable in _listDrag)
				{
						_Draggable.setOnStart();
				}
		}
		public void setInfomationJumpType()
		{
				if (_MyJump != null) {
						txtNameJump.text=_MyJump.NameJump;
						NameJump=_MyJump.NameJump;
						cost=_MyJump.Cost;
						ContentJump=_MyJump.ContentJump;
				}
		}
		/// <summary>
		/// Repeats Start's lock/tick refresh and Draggable reset using the _listDrag collected in
		/// Start, then copies the jump data again. The refresh uses the NameJump held before that
		/// copy.
		/// </summary>
		public void setonStart()
		{
				isBuyedItem = Singleton<StorageLocal>.Instance.GetIdJumpBuyed (NameJump);
				if (isBuyedItem == 1) {
						ImgLock.enabled=false;
						ImgKey.enabled=true;
				} else {
						ImgLock.enabled=true;
						ImgKey.enabled=false;
				}
				foreach(Draggable _Draggable in _listDrag)
				{
						_Draggable.setOnStart();
				}
				setInfomationJumpType();

		}
		public void ItemClick()
		{
				SoundManager.PlaySFX(SoundManager.Load("Button click"));
				this.PostEvent(EventID.OnPlayerClickBuyJumpType);
				// The name is read back from the label that setInfomationJumpType filled.
				NameJump=txtNameJump.text;
				print (NameJump);
				int oldGold=Singleton<StorageLocal>.Instance.getGold();
				// Example: with 80 gold against a cost of 100, CanBuy is false, so the cost text
				// is shown and no panel opens. With 150 gold and an unbought jump, the panel
				// opens.
				if (oldGold < cost) {
						CanBuy=false;
				}
				else if (Singleton<StorageLocal>.Instance.GetIdJumpBuyed(NameJump) ==0) {
						CanBuy=true;
				}
				else{
						CanBuy=false;
				}
				if (CanBuy) {
						// isBuyedItem comes from the last Start or setonStart, while CanBuy read
						// storage just now.
						if (isBuyedItem == 0) {
								txtTop.text=NameJump;
								txtContent.text=ContentJump;
								txtCost.text=cost.ToString();
								UIBuyJumpPanel _UIBuyJumpPanel=_BuyJumpPanel.GetComponent<UIBuyJumpPanel>();
								_UIBuyJumpPanel.setonStart(cost,null,NameJump);
								_BuyJumpPanel.SetActive(true);
						}
						else
						{
								txtTop.text=NameJump;
								txtContent.text=ContentJump;
								txtCost.text=string.Empty;
						}
				} else {
						txtTop.text=NameJump;
						txtContent.text=ContentJump;
						txtCost.text=cost.ToString();
						print ("NotEnought Gold");
		}

		}
		/// <summary>
		/// Shows or hides both image objects together. This is separate from the enabled flags set
		/// by Start and setonStart.
		/// </summary>
		public void setImgLockAndImgKey(bool isactive)
		{
				ImgLock.gameObject.SetActive (isactive);
				ImgKey.gameObject.SetActive (isactive);
		}
		void OnDestroy()
		{
				
		}
}
