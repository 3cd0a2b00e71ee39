/*
 * Keeps a tutorial touch area idle until a block event arrives: false enables its colliders and
 * TouchScreen and shows it, true turns them off and hides it. Either way the area's TouchScreen
 * becomes the one the game UI uses.
 */
using UnityEngine;

public class UITutorialTouchScreen : MonoBehaviour {
 private UIGameController _UIGameController;
	private TouchScreen _Touch;
	//chứa chong Circle coll
	private CircleCollider2D[] MyCircles;
	void  Awake(){
		this.RegisterListener (EventID.OnPlayerClickTichJump, OnPlayerClickTichJumpEvent);
		_UIGameController = FindObjectOfType<UIGameController> ();
		_Touch = GetComponent <TouchScreen> ();	
		MyCircles = GetComponents <CircleCollider2D>();
		foreach (var item in MyCircles) {
			item.enabled = false;
			// Awake runs before any event, so the touch area starts unusable.
			_Touch.enabled = false;
		}
		this.RegisterListener (EventID.OnPlayerBlockBtnJump3, OnPlayerBlockBtnJump3Event);
	}

	void OnPlayerClickTichJumpEvent (object obj)
	{
		Debug.Log ("^^^^^^^^^^^^^^^^^^^^^^^^^");
		_UIGameController._Touch = _Touch;

	}

	void OnPlayerChangeTouchScreen2Event (object obj)
	{
	}

	void OnPlayerBlockBtnJump3Event (object obj)
	{
		bool isBlock = (bool)obj;
		foreach (var item in MyCircles) {
			item.enabled = !isBlock;
		}
		_Touch.enabled = !isBlock;
		// Showing the object again runs OnEnable, which resets Cantouch to true.
		gameObject.SetActive (!isBlock);
		_UIGameController._Touch = _Touch;
	}

	void OnEnable(){
		// Awake runs before this on first activation, so _Touch is already assigned here.
		_Touch.Cantouch = true;
	}

	void Start(){
	}

	void Update(){
	}

	private void OnDestroy ()
	{
		this.RemoveEvent (EventID.OnPlayerClickTichJump, OnPlayerClickTichJumpEvent);
		this.RemoveEvent (EventID.OnPlayerBlockBtnJump3, OnPlayerBlockBtnJump3Event);
	}
}
