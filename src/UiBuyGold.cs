/*
 * Opens and closes the buy-gold panel. Opening plays the click sound, activates the panel and
 * plays its TweenScale forward; closing plays the sound and deactivates the panel.
 */
using UnityEngine;

public class UiBuyGold : MonoBehaviour {

    void OnEnable()
    {
    }
    public void setOffPanelBuyGold()
    {
        SoundManager.PlaySFX(SoundManager.Load("Button click"),false,0,float.MaxValue,float.MaxValue,new Vector3());
        gameObject.SetActive(false);
    }
    public void setOnPanelBuyGold()
    {
        SoundManager.PlaySFX(SoundManager.Load("Button click"), false, 0, float.MaxValue, float.MaxValue, new Vector3());
        gameObject.SetActive(true);
        // This needs a TweenScale on this object or on one of its children.
        GetComponentInChildren<TweenScale>().PlayForward();
    }
    public void btnXoffPnBuyGold_Click()
    {

    }
}
