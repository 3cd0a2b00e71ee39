using Assets.Scripts.Singleton;
using UnityEngine;

/// <summary>
/// Rewarded and interstitial ads through the ad network. Posts OnAdsGgIsLoaded with whether a
/// rewarded ad is ready each time that changes.
/// </summary>
public class AdsManager : MonoBehaviour
{
    public enum RewardType { ForCoin, ForSpin }

    static AdsManager _instance;

    public static AdsManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new GameObject("AdsManager").AddComponent<AdsManager>();
                DontDestroyOnLoad(_instance.gameObject);
            }
            return _instance;
        }
    }

    AdNetwork.Ad _reward = new AdNetwork.Ad();
    AdNetwork.Ad _interstitial = new AdNetwork.Ad();

    void Awake()
    {
        LoadReward();
        _interstitial.Load(null);
    }

    void LoadReward()
    {
        _reward.Load(() => this.PostEvent(EventID.OnAdsGgIsLoaded, true));
    }

    public bool IsRewardLoaded()
    {
        return _reward.IsLoaded;
    }

    /// <summary>
    /// The reward is paid only once the ad is reported watched; then the next ad loads.
    /// </summary>
    public void ShowReward(RewardType type)
    {
        if (!_reward.IsLoaded)
        {
            return;
        }
        _reward.Show(() =>
        {
            if (type == RewardType.ForCoin)
            {
                Singleton<StorageLocal>.Instance.AddGold(250);
            }
            else
            {
                Singleton<StorageLocal>.Instance.SubOrAddNumberSpin(1);
            }
        });
        this.PostEvent(EventID.OnAdsGgIsLoaded, false);
        LoadReward();
    }

    public void ShowIntertitial()
    {
        if (_interstitial.IsLoaded)
        {
            _interstitial.Show(null);
            _interstitial.Load(null);
        }
    }
}
