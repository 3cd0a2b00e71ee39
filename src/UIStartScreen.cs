/*
 * Runs the main start screen. Awake hides the ad-reward buttons, resets the time scale, stores
 * first-run level unlocks, listens for the daily reward event and applies the saved volumes. Start
 * begins a coroutine that checks every three seconds for a ready rewarded ad and then shows the
 * spin and gold buttons. The two mode buttons set StorageLocal.iskillerMode, switch the
 * HUDGameControl panels and run UISelectLevelControl.Start again. setonStart switches those panels
 * back.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using Assets.Scripts.Singleton;
using Assets.Scripts.Configs;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class UIStartScreen : MonoBehaviour
{
    public UISelectLevelControl _HudSelectLevel;
    public GameObject Spin;
    public GameObject pnNotEnoughtGold;
    public GameObject pnBuyGold;
    public GameObject pnDailyReward;
    public GameObject _MapDemo;

    public GameObject btnFreeSpin;
    public GameObject btnSpin250Gold;

    void Awake()
    {
        btnFreeSpin.SetActive(false);
        btnSpin250Gold.SetActive(false);
        // timeScale is global and lasts across scene loads, so any earlier slow motion or pause
        // would otherwise carry into this screen.
        Time.timeScale = 1;
        _HudSelectLevel = FindObjectOfType<UISelectLevelControl>();
        // When getNeverPlayer returns 0, level 0 of both modes is stored as LastWin, and then
        // setPlayerGame(true) is called.
        if (Singleton<StorageLocal>.Instance.getNeverPlayer() == 0)
        {

            Singleton<StorageLocal>.Instance.setLevelLockParkour(0,LvlockType.LastWin);
            Singleton<StorageLocal>.Instance.setLevelLockKillerMode(0, LvlockType.LastWin);
            Singleton<StorageLocal>.Instance.setPlayerGame(true);
        }
        this.RegisterListener(EventID.OnbtnDailyRewardClick, OnbtnDailyEvent);
        // Saved volumes take effect here even if the settings sliders never load.
        SoundManager.SetVolumeMusic(Singleton<StorageLocal>.Instance.GetMusic());
        SoundManager.SetVolumeSFX(Singleton<StorageLocal>.Instance.GetSound());
    }
    private static void UnlockMapForTest()
    {
        for (int i = 0; i < 15; i++)
        {
            Singleton<StorageLocal>.Instance.setLevelLockParkour(i,LvlockType.LastWin);
            Singleton<StorageLocal>.Instance.setLevelLockKillerMode(i, LvlockType.LastWin);
        }
    }

    void Start()
    {
        StartCoroutine(DelayLoadAds(3));


    }
    /// <summary>
    /// The loop runs until this object is disabled or destroyed. Each check shows both buttons
    /// whenever either ad source has a reward ready, and this includes a button that DelayActivebtn
    /// has just hidden.
    /// </summary>
    IEnumerator DelayLoadAds(float time)
    {
        while (true)
        {
            yield return new WaitForSeconds(time);
            if (Advertisement.IsReady("rewardVideo") || AdsManager.Instance.IsRewardLoaded())
            {
                btnFreeSpin.SetActive(true);
                btnSpin250Gold.SetActive(true);
            }
        }


    }
    void OnbtnDailyEvent(object obj)
    {
        pnDailyReward.SetActive(false);
    }
    private void OnDestroy()
    {
        this.RemoveEvent(EventID.OnbtnDailyRewardClick, OnbtnDailyEvent);
    }
    /// <summary>
    /// Goes back from level selection to the main menu panels, undoing the panel switch made by
    /// Adventure_Click and killermode_Click.
    /// </summary>
    public void setonStart()
    {
        HUDGameControl.instance.BGbtn.gameObject.SetActive(true);
        HUDGameControl.instance.BGSelectMap.gameObject.SetActive(false);
        HUDGameControl.instance.MapController.SetActive(true);
        HUDGameControl.instance.pnBtn.SetActive(true);
    }

    public void pnBuyGold_Click()
    {
        HUDGameControl.instance.SoundBtn_Click();

        pnBuyGold.SetActive(true);


    }

    /// <summary>
    /// Players who have played before go to level selection in parkour mode; others load the
    /// Tutorial scene.
    /// </summary>
    public void Adventure_Click()
    {
        bool isNeverPlayed = Singleton<StorageLocal>.Instance.isNeverPlayed();
        if (!isNeverPlayed)
        {
            HUDGameControl.instance.SoundBtn_Click();
            HUDGameControl.instance.BGbtn.SetActive(false);
            // The mode must be set before the Start call below, because UISelectLevelControl.Start
            // reads iskillerMode to choose the map folder.
            Singleton<StorageLocal>.Instance.iskillerMode = false;
            HUDGameControl.instance.BGSelectMap.SetActive(true);
            HUDGameControl.instance.MapController.SetActive(false);
            HUDGameControl.instance.pnBtn.SetActive(false);
            // This direct call rebuilds the level list at once. Unity also calls Start by itself
            // the first time the panel becomes active.
            HUDGameControl.instance.BGSelectMap.GetComponent<UISelectLevelControl>().Start();
        }
        else
        {
            
            // Players who have never played skip level selection and go to the tutorial scene.
            StartCoroutine(LoadNewScene());
        }


    }
    /// <summary>
    /// Shows the loading panel, waits three seconds, then loads Tutorial asynchronously, yielding
    /// once per frame until the load is done.
    /// </summary>
    IEnumerator LoadNewScene()
    {
          HUDGameControl.instance.LoadingPanel.SetActive(true);
         yield return new WaitForSeconds(3);
        print("loading....");
        {
            AsyncOperation async = SceneManager.LoadSceneAsync("Tutorial");
            while (!async.isDone)
            {
                yield return null;
            }

        }

    }

    public void killermode_Click()
    {
        HUDGameControl.instance.SoundBtn_Click();
        HUDGameControl.instance.BGbtn.SetActive(false);
        HUDGameControl.instance.MapController.SetActive(false);
        // As in Adventure_Click, the mode is set before the level list is rebuilt.
        Singleton<StorageLocal>.Instance.iskillerMode = true;
        HUDGameControl.instance.BGSelectMap.SetActive(true);
        HUDGameControl.instance.pnBtn.SetActive(false);
        HUDGameControl.instance.BGSelectMap.GetComponent<UISelectLevelControl>().Start();


    }
    public void SpinOn()
    {
        HUDGameControl.instance.SoundBtn_Click();
        _MapDemo.SetActive(false);
        Spin.SetActive(true);
    }
    public void btnExit_Click()
    {
        HUDGameControl.instance.SoundBtn_Click();
        Application.Quit();
    }

    /// <summary>
    /// Requests a coin reward ad and hides the gold button for ten seconds.
    /// </summary>
    public void ShowAds()
    {
        HUDGameControl.instance.SoundBtn_Click();
        AdsManager.Instance.ShowReward(AdsManager.RewardType.ForCoin);
        StartCoroutine(DelayActivebtn(btnSpin250Gold, 10));
    }

    /// <summary>
    /// Requests a spin reward ad and hides the free-spin button for five seconds.
    /// </summary>
    public void FreeSpin_Click()
    {
        HUDGameControl.instance.SoundBtn_Click();
        AdsManager.Instance.ShowReward(AdsManager.RewardType.ForSpin);
        StartCoroutine(DelayActivebtn(btnFreeSpin, 5));

    }

    /// <summary>
    /// If this object is disabled during the wait, the coroutine stops and go stays inactive.
    /// </summary>
    IEnumerator DelayActivebtn(GameObject go, float time)
    {
        go.SetActive(false);
        yield return new WaitForSeconds(time);
        go.SetActive(true);
    }
    public void ShowReward()
    {
        AdsManager.Instance.ShowReward(AdsManager.RewardType.ForCoin);
    }
    public void ShowItertial()
    {
        AdsManager.Instance.ShowIntertitial();
    }

    /// <summary>
    /// A blocking request. It returns at most the first 80 characters of the body when the status
    /// is from 200 to 298. It returns an empty string for any other status and for any exception.
    /// </summary>
    public string GetHtmlFromUri(string resource)
    {
        string html = string.Empty;
        
        HttpWebRequest req = (HttpWebRequest)WebRequest.Create(resource);
        try
        {
            using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse())
            {
                bool isSuccess = (int)resp.StatusCode < 299 && (int)resp.StatusCode >= 200;
                if (isSuccess)
                {
                    using (StreamReader reader = new StreamReader(resp.GetResponseStream()))
                    {
                        //We are limiting the array to 80 so we don't have
                        //to parse the entire html document
                        char[] cs = new char[80];
                        // One Read call may fill fewer than 80 slots, so only the first count
                        // characters are appended.
                        int count = reader.Read(cs, 0, cs.Length);
                        for (int i = 0; i < count; i++)
                        {
                            html += cs[i];
                        }
                    }
                }
            }
        }
        catch
        {
            return "";
        }
        return html;
    }
}
