/*
 * Prompt shown when gold is short. One button closes it and opens the buy-gold panel, the other
 * only closes it, and both play the click sound.
 */
using UnityEngine;

public class UINotEnoughGold : MonoBehaviour {
    public GameObject pnBuyGold;
	// Use this for initialization
	void Start () {
	
	}
	
    public void btnBuyGold_Click()
    { 
        SoundManager.PlaySFX(SoundManager.Load("Button click"), false, 0, float.MaxValue, float.MaxValue, new Vector3());
       gameObject.SetActive(false);
       pnBuyGold.SetActive(true);
    }
    public void btnNo_Click()
    {
        SoundManager.PlaySFX(SoundManager.Load("Button click"), false, 0, float.MaxValue, float.MaxValue, new Vector3());
        gameObject.SetActive(false);
    }
	
}
