/*
 * Moves a tutorial hand pointer through its Animator states as tutorial events arrive: buying a
 * jump type, owning one, dropping an item and closing the jump chooser. Handlers use the Animator
 * cached in Start, so they expect events only after Start has run. Start locks the X button
 * through an event, and SetHandleMove5 unlocks it once the item has been dropped.
 */
using Assets.Scripts.Singleton;
using UnityEngine;

public class UITutorialJumpAnimatorController : MonoBehaviour {
	private Animator _AnimatorHand;
	public GameObject ImageHand;
	void Awake () {
		this.RegisterListener (EventID.OnPlayerClickBuyJumpType, OnPlayerClickBuyEvent);
		this.RegisterListener (EventID.OnPlayerClickBuyedJumpType, OnPlayerClickBuyedEvent);
		this.RegisterListener (EventID.OnPlayerDropitem, OnPlayerDropItemEvent);
		this.RegisterListener (EventID.OnPlayerClickXChoosseJump,OnPlayerClickXchooseJumpEvent);
		ImageHand.SetActive (true);
	}

	void OnPlayerClickXchooseJumpEvent (object obj)
	{
		// Disabling the Animator stops it from driving the hand again while the hand object is
		// hidden.
		_AnimatorHand.enabled = false;
		ImageHand.SetActive (false);
	}

	void OnPlayerDropItemEvent (object obj)
	{
		SetHandleMove5 ();
	}

	void OnPlayerClickBuyedEvent (object obj)
	{
		SetHandleMove3 ();
	}

	void OnPlayerClickBuyEvent (object obj)
	{
		setHandleAnimation();
	}

	void Start ()
	{
		_AnimatorHand = GetComponent<Animator> ();
		// Posting false keeps the X button locked until SetHandleMove5 posts true.
		this.PostEvent (EventID.OnPlayerNeedUnLockbtnX, false);
	}

	private void setHandleAnimation(){
		_AnimatorHand.SetBool ("HandIdle1", false);
	}
	//Bat dầu o HandIdle2
	public void SetHandleIdle2(){
		_AnimatorHand.SetBool ("HandIdle2", false);
	}
	//Bat dau o Move3 bang cach gan vao button Weapon va Jump
	public void SetHandleMove3(){
		_AnimatorHand.SetBool ("HandMove3", true);
	}

	//chuyen tu HandMove4
	public void SetHandleMove5(){
		// Move5 is set while Move4 is cleared, so the animation leaves Move4 for Move5.
		_AnimatorHand.SetBool ("HandMove5", true);
		_AnimatorHand.SetBool ("HandMove4", false);

		this.PostEvent (EventID.OnPlayerNeedUnLockbtnX, true);

	}

	private void OnDestroy ()
	{
		this.RemoveEvent (EventID.OnPlayerClickBuyJumpType, OnPlayerClickBuyEvent);
		this.RemoveEvent (EventID.OnPlayerClickBuyedJumpType, OnPlayerClickBuyedEvent);
		this.RemoveEvent (EventID.OnPlayerDropitem, OnPlayerDropItemEvent);
		this.RemoveEvent (EventID.OnPlayerClickXChoosseJump,OnPlayerClickXchooseJumpEvent);
	}
}
