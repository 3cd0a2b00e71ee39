/*
 * Runs one tutorial step. Start shows the bonus gold panel with the other two panels hidden.
 * Pressing OK adds the bonus gold and opens the jump chooser, and closing the weapon panel opens
 * it as well. Closing the jump chooser unlocks the start button through an event and hides this
 * panel.
 */
using Assets.Scripts.Singleton;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tutorial 8->9  
/// </summary>
/// 
public class UITutorialPucharse : MonoBehaviour {
	public GameObject BonusGold;
	public GameObject PucharseWeapon;
	public GameObject PucharseChooseJump;

	public Text txtGold;

	public GameObject btnWeapon;
	private UILockButton _UILockWeapon;

	public GameObject btnChooseJump;
	private UILockButton _UILockButtonChooseJump;

	/// <summary>
	/// Default reward is 500 unless set otherwise in the Inspector; txtGold shows the same value.
	/// </summary>
	public int GoldBonus = 500;


	void Awake ()
	{
		this.RegisterListener (EventID.OnPlayerClickXPnWeapon, OnPlayerClickXpnWeaponClick);
		this.RegisterListener (EventID.OnPlayerClickXChoosseJump, OnPlayerClickXChooseJumpClick);
	}

	void OnPlayerClickXChooseJumpClick (object obj)
	{
		// True removes the lock from the start button (UITutorialIsLockBtnStart hides its lock
		// icon on true).
		this.PostEvent (EventID.OnPlayerNeedLockBtnStart, true);//mở khóa btn start
		gameObject.SetActive(false);
	}

	void OnPlayerClickXpnWeaponClick (object obj)
	{
		SetActivePucharseChooseJump ();
	}


	void Start ()
	{
		BonusGold.SetActive (true);
		txtGold.text = GoldBonus.ToString ();
		PucharseWeapon.SetActive (false);
		PucharseChooseJump.SetActive (false);

		_UILockWeapon = btnWeapon.GetComponent<UILockButton> ();
		_UILockButtonChooseJump = btnChooseJump.GetComponent<UILockButton> ();

		SoundManager.PlaySFX (SoundManager.Load ("SuccessTut"), false);
	}
	public void btnOk_Click ()
	{
		BonusGold.SetActive (false);
		// Gold is granted here only, on each OK click, before moving on to the jump chooser.
		StorageLocal.Instance.AddGold (GoldBonus);
		SetActivePucharseChooseJump ();

	}
	public void setActivePucharseWeapon(){
		PucharseWeapon.SetActive (false);
	}
	public void SetActivePucharseChooseJump(){
		PucharseWeapon.SetActive (false);
		PucharseChooseJump.SetActive (true);

		// Clears the lock flag first and then refreshes the button, so its look matches the new
		// unlocked state.
		_UILockButtonChooseJump.setIsLock (false);
		_UILockButtonChooseJump.ChangeStateMyButton ();
	}


	private void OnDestroy ()
	{
		this.RemoveEvent (EventID.OnPlayerClickXPnWeapon, OnPlayerClickXpnWeaponClick);
		this.RemoveEvent (EventID.OnPlayerClickXChoosseJump, OnPlayerClickXChooseJumpClick);
	}
}
