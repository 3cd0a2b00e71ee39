/*
 * Shows the tutorial's instruction text in a top bar. Each event picks the next message in
 * contents and a colour: aqua after a success, the normal colour for a new instruction. The new
 * text reaches the Text only when Next runs, called from the bar's animation, and End stops that
 * animation until another event turns it on and restarts it. Events that only change colour leave
 * the shown text as it is.
 */
using UnityEngine;
using UnityEngine.UI;

public class UITutorial_TopPn : MonoBehaviour {
	[SerializeField]
	private string contents;
	[SerializeField]
	private Text txtTop;
	private Animator _Anim;
	private int Count;

	[SerializeField]
	private Color _normalColor;
	[SerializeField]
	private Color _AquaColor;

	private void Awake ()
	{
		this.RegisterListener (EventID.OnPlayerPointerUp, OnPlayerPointerUpEvent);
		this.RegisterListener (EventID.OnPlayerpressed, OnPlayerpressedEvent);
		this.RegisterListener (EventID.OnPlayerRunInSlowmotion, OnPlayerRunInSlowmotionEvent);
		this.RegisterListener (EventID.OnPlayerClickTarget, OnPlayerClickTargetEvent);
		this.RegisterListener (EventID.OnPlayerCollisionTargetHelp1, OnPlayerCollisionTargetHelp1Event);
		this.RegisterListener (EventID.OnPlayerClickOKTutorial, OnPlayerClickOKTutorialEvent);
		this.RegisterListener (EventID.OnPlayerClickHelp2, OnPlayerClickHelp2Event);
		ChangeStateColor (false);
		// Same default message that OnEnable and the OK event restore.
		contents = "Tap and hold to change the stickman's speed";	
	}

	void OnPlayerClickHelp2Event (object  obj)
	{
		WhiteColor ();
		// The payload must be a string; any other object makes the cast throw.
		contents = (string)obj;
		// End disables the animator, so it is enabled again; Rebind then restarts it, so the bar
		// replays its show animation, which calls Next to display the new text.
		_Anim.enabled = true;
		_Anim.Rebind ();
	}
	void OnPlayerClickOKTutorialEvent (object obj)
	{
		contents = "Tap and hold to change the stickman's speed";	
		WhiteColor ();
		_Anim.enabled = true;
		_Anim.Rebind ();
	}

	void OnPlayerCollisionTargetHelp1Event (object obj)
	{
		// gọi sound đã hoàn thành nhiệm vụ
		SoundManager.PlaySFX (SoundManager.Load ("SuccessTut"), false);
		// The payload must be an int; for example 2 gives "Jump to the RED AREA for 3 times(2 /
		// 3)".
		int times = (int)obj;
		ChangeStateColor (true);
		contents = "Jump to the RED AREA for 3 times(" + times + " / 3)";
		_Anim.enabled = true;
		_Anim.Rebind ();
	}
	void OnPlayerRunInSlowmotionEvent (object obj)
	{
		
		// gọi sub_content 2
		contents = "Tap to change jump direction";
		_Anim.enabled = true;
		_Anim.Rebind ();
		ChangeStateColor (false);

	}
	void OnPlayerClickTargetEvent (object obj)
	{
		// Colour only, with no replay, so the current text stays on screen.
		ChangeStateColor (true);
	}

	void OnPlayerpressedEvent (object obj)
	{
		// gọi sound->oanh thành công
		SoundManager.PlaySFX (SoundManager.Load ("SuccessTut"), false);
		ChangeStateColor (true);

	}

	public void WhiteColor ()
	{
		ChangeStateColor (false);
	}
	private void ChangeStateColor (bool isAqua){
		if (isAqua) {
			txtTop.color = _AquaColor;
		} else {
			txtTop.color = _normalColor;
		}
	}

	void OnPlayerPointerUpEvent (object obj)
	{
		ChangeStateColor (true);
	}

	private void Start ()
	{
		// OnEnable runs before Start on first activation and already fetches this Animator, so
		// handlers have it either way.
		this._Anim = GetComponent<Animator> ();

	}
	public void OnEnable ()
	{
		contents = "Tap and hold to change the stickman's speed";	

		ChangeStateColor (false);
		this._Anim = GetComponent<Animator> ();
		// Restarts the bar's animation each time it is shown, so the default message is written
		// again by Next.
		this._Anim.Rebind ();
	}

	// from UI button Next
	public void Next ()
	{
		txtTop.text = this.contents;
	
	}
	// from UI button End
	public void End ()
	{
		_Anim.enabled = false;
	}

	private void OnDestroy ()
	{
		this.RemoveEvent (EventID.OnPlayerPointerUp, OnPlayerPointerUpEvent);
		this.RemoveEvent (EventID.OnPlayerpressed, OnPlayerpressedEvent);
		this.RemoveEvent (EventID.OnPlayerRunInSlowmotion, OnPlayerRunInSlowmotionEvent);
		this.RemoveEvent (EventID.OnPlayerClickTarget, OnPlayerClickTargetEvent);
		this.RemoveEvent (EventID.OnPlayerCollisionTargetHelp1, OnPlayerCollisionTargetHelp1Event);
		this.RemoveEvent (EventID.OnPlayerClickOKTutorial, OnPlayerClickOKTutorialEvent);
		this.RemoveEvent (EventID.OnPlayerClickHelp2, OnPlayerClickHelp2Event);
	}
}
