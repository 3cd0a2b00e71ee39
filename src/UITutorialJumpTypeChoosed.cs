/*
 * Reports that an item was dropped here, then stops the image catching pointer input after that
 * first drop.
 */
using UnityEngine;
using UnityEngine.UI;

public class UITutorialJumpTypeChoosed : MonoBehaviour {

	private Image _MyImage;


	void Start ()
	{
		_MyImage = GetComponent<Image> ();

	}
	public void PostEventIsDroped(){
		this.PostEvent (EventID.OnPlayerDropitem);
		_MyImage.raycastTarget = false;
		Debug.Log ("PostEven drop item");
	}
}
