/*
 * Shows or hides a lock icon over the start button, and lets the button take clicks only while
 * unlocked, driven by an event carrying a bool.
 */
using UnityEngine;
using UnityEngine.UI;

public class UITutorialIsLockBtnStart : MonoBehaviour {
	public Image ImgLock;
	private Image MyImage;

	void Start ()
	{
		MyImage = GetComponent<Image> ();
		this.RegisterListener (EventID.OnPlayerNeedLockBtnStart, OnPlayerNeedLockBtnStartEvent);
	}

	void OnPlayerNeedLockBtnStartEvent (object obj)
	{
		bool isUnLock = (bool) obj;
		setIsLockBtn(isUnLock);
	}

	/// <summary>
	/// True hides the lock and lets the image catch pointer input; false shows the lock and lets
	/// input pass through.
	/// </summary>
	public void setIsLockBtn(bool isUnLock){
		ImgLock.enabled = !isUnLock;
		MyImage.raycastTarget = isUnLock;
	}

	private void OnDestroy ()
	{
		this.RemoveEvent (EventID.OnPlayerNeedLockBtnStart, OnPlayerNeedLockBtnStartEvent);
	}
}
