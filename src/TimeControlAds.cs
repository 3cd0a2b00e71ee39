using UnityEngine;

/// <summary>
/// Shows an interstitial at most once every TimeBetweenAds seconds of real time; the first call
/// shows one. The first copy is kept across scene loads and later copies destroy themselves.
/// </summary>
public class TimeControlAds : MonoBehaviour
{
    public static TimeControlAds instance;
    public float TimeBetweenAds = 30;

    float _lastShow;
    bool _shown;

    void Awake()
    {
        if (instance != null && instance != this)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void ShowAds()
    {
        if (_shown && Time.realtimeSinceStartup - _lastShow < TimeBetweenAds)
        {
            return;
        }
        _shown = true;
        _lastShow = Time.realtimeSinceStartup;
        AdsManager.Instance.ShowIntertitial();
    }
}
