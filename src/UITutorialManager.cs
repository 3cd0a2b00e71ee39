/*
 * Responds to tutorial events by switching which TouchScreen the game UI uses, freezing time for
 * the slow-motion step and restoring normal time when a target is clicked. UIGameController and
 * GameController must be on the same game object, since Start fetches both there. Handlers use
 * those references, so the events are expected only after Start.
 */
using UnityEngine;

public class UITutorialManager : MonoBehaviour {

	public GameObject _TutorialPn;
	private UIGameController _UIGame;
	private GameController _GameCtr;

	void Awake ()
	{
		this.RegisterListener (EventID.OnPlayerpressed, OnPlayerpressedEvent);
		this.RegisterListener (EventID.OnPlayerPointerUp, OnPlayerPointerUpEvent);
		this.RegisterListener (EventID.OnPlayerRunInSlowmotion, OnPlayerRunInSlowmotionEvent);
		this.RegisterListener (EventID.OnPlayerClickTarget, OnPlayerClickTargetEvent);
		this.RegisterListener (EventID.OnPlayerChangeTouchScreen, OnPlayerChangeTouchEvent);
	}

	void OnEnable ()
	{
	}

	void OnPlayerChangeTouchEvent (object obj)
	{
		Debug.Log (obj + "object");
		// The event payload must be a TouchScreen; any other object makes the cast throw.
		_UIGame._Touch = (TouchScreen)obj;
		_UIGame._Touch.Cantouch = true;
	}

	void OnPlayerClickTargetEvent (object obj)
	{
		Time.timeScale = 1;
		// Fixed step follows the time scale: at 1 it is 0.02 seconds, so physics runs at its
		// normal rate again.
		Time.fixedDeltaTime = Time.timeScale * .02f;
	}

	void OnPlayerRunInSlowmotionEvent (object obj)
	{
		Debug.Log ("uuuuuuuuuuuuuu");
		_GameCtr.isactiveArrowed = true;
		_GameCtr.Arrow.GetComponent<Animator> ().enabled = true;
		// Time scale 0 pauses the game and the fixed step becomes 0, while touch stays enabled so
		// the player can still tap during the freeze.
		Time.timeScale = 0;
		Time.fixedDeltaTime = Time.timeScale * .02f;
		_UIGame._Touch.Cantouch = true;
	}



	public void SetonStart(){

	}


	void OnPlayerPointerUpEvent (object obj)
	{
		setEnableTutorialPn (true);
	}

	void OnPlayerpressedEvent (object obj)
	{

	}

	void Start ()
	{
		_UIGame = GetComponent<UIGameController> ();
		_GameCtr = GetComponent<GameController> ();
	}

	public void setEnableTutorialPn(bool IsEnable ){
		UITutorial_Controller _Tut = _TutorialPn.GetComponent<UITutorial_Controller> ();

	}

	private void OnDestroy ()
	{
		this.RemoveEvent (EventID.OnPlayerpressed, OnPlayerpressedEvent);
		this.RemoveEvent (EventID.OnPlayerPointerUp, OnPlayerPointerUpEvent);
		this.RemoveEvent (EventID.OnPlayerRunInSlowmotion, OnPlayerRunInSlowmotionEvent);
		this.RemoveEvent (EventID.OnPlayerClickTarget, OnPlayerClickTargetEvent);
		this.RemoveEvent (EventID.OnPlayerChangeTouchScreen, OnPlayerChangeTouchEvent);
	}
}
