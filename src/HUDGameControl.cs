/*
 * Holds references to HUD panels and exposes the first instance through a static field set in
 * Start. SoundBtn_Click plays the button click sound.
 */
using UnityEngine;

public class HUDGameControl : MonoBehaviour {
		public GameObject LoadingPanel;
		public GameObject BGbtn;
		public GameObject BGSelectMap;
		public GameObject MapController;
		public GameObject pnBtn;
		public GameObject pnBuyGold;
		void Start () {
				// Only the first instance to start is stored. Code that reads instance before any
				// Start has run sees null.
				if (instance == null) {
						instance=this;
				}
		}
		public static HUDGameControl instance=null;
		public void SoundBtn_Click()
		{
				SoundManager.PlaySFX(SoundManager.Load("Button click"));
		}
}
