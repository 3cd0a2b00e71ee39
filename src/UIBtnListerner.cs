/*
 * Tracks whether a rewarded ad is ready from either of two ad sources, using load events plus an
 * initial AdsManager query. CheckBtnActive shows this object when either one is ready and hides it
 * otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIBtnListerner : MonoBehaviour
{

    bool isGGAdsLoaded;
    bool isUnityAdsLoaded;


    void Awake()
    {
        this.RegisterListener(EventID.OnAdsGgIsLoaded, OnAdsGGIsLoadedEvent);
        this.RegisterListener(EventID.OnadsUnityIsLoaded, OnAdsUnityLoadedEvent);
        // The ad may have been reported loaded before this panel was first opened.
        isGGAdsLoaded = AdsManager.Instance.IsRewardLoaded();
    }
    void OnAdsUnityLoadedEvent(object obj)
    {
        // The payload must be a bool; the unboxing cast throws on anything else.
        isUnityAdsLoaded = (bool)obj;
    }
    void OnAdsGGIsLoadedEvent(object obj)
    {
        isGGAdsLoaded = (bool)obj;
    }

    public void CheckBtnActive()
    {

        if (isGGAdsLoaded || isUnityAdsLoaded)
        {
            gameObject.SetActive(true);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}
