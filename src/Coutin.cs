/*
 * Ends a play session: ActiveResetPanel pauses time, then picks which result panel to show.
 * Outside the "Tutorial" scene, it shows the lose or win panel based on the flag set by the
 * OnPlayerCompleted event, and a win also unlocks the next level. In the tutorial scene, it
 * chooses among three tutorial panels using flags from two other events. Listeners are registered
 * in Awake and removed in OnDestroy. Start or setonStart must find the UIGameController before a
 * non-tutorial call.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Assets.Scripts.Singleton;
using Assets.Scripts.Configs;

public class Coutin : MonoBehaviour {

	public bool isCompleted;
	UIGameController _UI;

	private  const string tutorialScene = "Tutorial";
	bool IsGoodjob;
	bool isCompletedTutorial;
	private UItutorial_Goodjob_Controller _UIGjCtrl;

	void Awake()
	{		
		isCompleted = false;		
		EventDispatcherExtension.RegisterListener (this, EventID.OnPlayerCompleted, (param) => OnPlayerCompleted((bool)param));
		EventDispatcherExtension.RegisterListener (this, EventID.OnPlayerPlayIsGoodjob, OnPlayerIsGoodJobEvent);
		EventDispatcherExtension.RegisterListener (this, EventID.OnPlayerCompletedTutorial, OnPlayerCompletedEvent);
		// _UIGjCtrl stays null when this object has no tutorial controller, and only the tutorial
		// branch of ActiveResetPanel reads it.
		if (GetComponent<UItutorial_Goodjob_Controller> () != null) {
			_UIGjCtrl = GetComponent<UItutorial_Goodjob_Controller> ();
		}
      
	}

	private void OnPlayerCompletedEvent(object obj) 
	{
		isCompletedTutorial = (bool)obj;
	}

	private void OnPlayerIsGoodJobEvent(object obj)
	{
		IsGoodjob = (bool)obj;
	}

    void Start () {
		_UI = GameObject.FindObjectOfType<UIGameController>();
	}

   void OnPlayerCompleted(bool param) {
		 isCompleted = param;
	}
	
	public void setonStart()
	{
		isCompleted = false;
		_UI = GameObject.FindObjectOfType<UIGameController>();
	}

	public void ActiveResetPanel()
	{		
			
		// Freezes time-scaled updates before any panel appears; nothing in this class sets the
		// scale back.
		Time.timeScale = 0;

		string currentScene = string.Empty;
		currentScene =SceneManager.GetActiveScene ().name;

		if (tutorialScene != currentScene) {
			if (!isCompleted) {
				SoundManager.PlaySFX(SoundManager.Load("lose"), false, 0, float.MaxValue, float.MaxValue, default(Vector3), null, SoundDuckingSetting.DoNotDuck, 0, 1);
				_UI.RestartPanel_Click();
			} else {
				
				SoundManager.PlaySFX(SoundManager.Load("Win"), false, 0, float.MaxValue, float.MaxValue, default(Vector3), null, SoundDuckingSetting.DoNotDuck, 0, 1);
				_UI.ActivePanelWin();
				_UI.PanelWin.GetComponent<UIWinPanel>().ActionDolar();

				int levelVal = StorageLocal.Instance.Level;
				// Example: a stored Level of 3 gives levelVal 4, which passes the >= 4 test and
				// makes level 4 the one checked for unlocking.
				levelVal++;

				if (levelVal >= 4)
				{
					StorageLocal.Instance.SetOverLevel5 (1);			
				}

				// Only a Locked level becomes LastWin, so replaying an earlier level leaves an
				// already opened one unchanged.
				if (StorageLocal.Instance.getLevelLock (levelVal) == LvlockType.Locked) {
					StorageLocal.Instance.setLevelLock (levelVal, LvlockType.LastWin);
				}
				TimeControlAds.instance.ShowAds();
			}
		} else {
			if(!isCompletedTutorial)
			{
				if (IsGoodjob) 
				{
					SoundManager.PlaySFX(SoundManager.Load("Win"), false, 0, float.MaxValue, float.MaxValue, default(Vector3), null, SoundDuckingSetting.DoNotDuck, 0, 1);
					 _UIGjCtrl._GoodjobPn.SetActive(true);
					// Clears the flag, so the next call shows the again panel unless the event
					// sets it true again.
					IsGoodjob = false;
				} 
				else 
				{
					SoundManager.PlaySFX(SoundManager.Load("lose"), false, 0, float.MaxValue, float.MaxValue, default(Vector3), null, SoundDuckingSetting.DoNotDuck, 0, 1);
					_UIGjCtrl._AgainPn.SetActive(true);
				}
			}
			else
			{
				StorageLocal.Instance.setPlayedbefore(true);
                SoundManager.PlaySFX(SoundManager.Load("Win"), false, 0, float.MaxValue, float.MaxValue, default(Vector3), null, SoundDuckingSetting.DoNotDuck, 0, 1);
				_UIGjCtrl._CompletedPn.SetActive(true);

			}
		}
			
		
		// Every branch ends by hiding this object; setonStart clears isCompleted for the next run.
		gameObject.SetActive(false);
	}
	void OnDestroy() {
		EventDispatcherExtension.RemoveEvent (this, EventID.OnPlayerCompleted, (param) => OnPlayerCompleted((bool)param));
		EventDispatcherExtension.RemoveEvent (this, EventID.OnPlayerPlayIsGoodjob, OnPlayerIsGoodJobEvent);
		EventDispatcherExtension.RemoveEvent (this, EventID.OnPlayerCompletedTutorial, OnPlayerCompletedEvent);
	}

}
