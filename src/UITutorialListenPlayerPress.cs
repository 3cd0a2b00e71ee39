/*
 * Hides its own game object when the player-press event arrives; the listener is removed only in
 * OnDestroy.
 */
using UnityEngine;

public class UITutorialListenPlayerPress : MonoBehaviour {

	void Awake ()
	{
		this.RegisterListener(EventID.OnPlayerpressed,OnPlayerPressedEvent);
	}

	void OnPlayerPressedEvent (object obj)
	{
		gameObject.SetActive (false);
	}

	private void OnDestroy ()
	{
		this.RemoveEvent (EventID.OnPlayerpressed, OnPlayerPressedEvent);
	}

}
