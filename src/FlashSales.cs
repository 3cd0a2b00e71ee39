/*
 * Decides on Awake whether a timed sale is running: when the launch counters match it picks and
 * shows a random pack, and otherwise it resumes the stored countdown. The pack index and its start
 * time persist in PlayerPrefs. Times are seconds since local midnight, so elapsed time wraps by
 * adding 86400 once the clock has passed midnight. Update then counts down each frame and
 * refreshes the three timer texts until the pack's duration runs out, when the hot-sale buttons
 * are hidden.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevOne.LocalAnalytic;
using UnityEngine;
using UnityEngine.UI;



public class FlashSales : MonoBehaviour
{
    [SerializeField] private List<GameObject> Packs;
    [SerializeField] private List<GameObject> hotSaleButtonGos;
    [SerializeField] private Text timeSaleButtonText;
    [SerializeField] private Text timeSaleDialogText;
    [SerializeField] private Text timesalebuttons;
    [SerializeField] private Button saleOffButton;
    //Save game
    public int SaleIndex
    {
        get { return PlayerPrefs.GetInt("SALE_INDEX", 0); }
        set { PlayerPrefs.SetInt("SALE_INDEX", value); }
    }

    public int LastTime
    {
        get { return PlayerPrefs.GetInt("SALE_LAST_TIME", 0); }
        set { PlayerPrefs.SetInt("SALE_LAST_TIME", value); }
    }
    //Save game

    private int lastTimeForUsing;
    private bool isInTimeForSale;
    private int TimeForPack;
    /// <summary>
    /// Static, so it outlives this instance: later Awakes in the same run keep the current pack and
    /// start time instead of rolling a new one, until a sale is found expired.
    /// </summary>
    private static bool isplaying;

    private void Awake()
    {
        Debug.LogWarning("Fs Awake");
        ShowButtonHotSale(false);
        // Below two logged launches the buttons stay hidden, no click listener is added and
        // isInTimeForSale stays false, so Update does nothing.
        if (LocalAnalytic.Instance.logAppNumber < 2)
        {
             Debug.LogWarning("Return");
            return;
      }

    // Shows on the second or sixth launch of day one, or on the first or sixth launch of any later
    // day.
    bool conditionShow = (LocalAnalytic.Instance.logAppNumberInDay == 2 || LocalAnalytic.Instance.logAppNumberInDay == 6) &&
                         LocalAnalytic.Instance.logAppDay == 1;
    bool anotheronditionShow = LocalAnalytic.Instance.logAppDay > 1 && (LocalAnalytic.Instance.logAppNumberInDay == 1 || LocalAnalytic.Instance.logAppNumberInDay == 6);
    if (conditionShow || anotheronditionShow)
    {

            Debug.LogWarning("SHOW POP SALE OFF");

            //pop up sale off
            if (!isplaying)
            { 
            //show random pack
            SaleIndex = UnityEngine.Random.Range(0, Packs.Count);
            Packs[SaleIndex].SetActive(true);

            // init lastime
            LastTime = NowDayToSecond();
            lastTimeForUsing = LastTime;
            isplaying = true;
        }

            isInTimeForSale = true;
            ShowButtonHotSale(v: true);
        }
        else
        {
            Debug.LogWarning("SHOW POP SALE OFF 1111111");
            int CurrentTimeForSale = GetTimeForSale(SaleIndex);
            int nowdate = NowDayToSecond();
            int different = nowdate - LastTime;
            // Example: started at 23:00 (82800), now 00:30 (1800): -81000 + 86400 = 5400 s, past
            // the 3600 s of pack 0, so the sale is over.
            if (different < 0) different += 86400;
            if (different < CurrentTimeForSale)
            {
                Debug.LogWarning("AAA");
                isInTimeForSale = true;
                ShowButtonHotSale(v: true);
            }
            else
            {
                Debug.LogWarning("BBB");
                isInTimeForSale = false;
                ShowButtonHotSale(v: false);
            }
        }
        TimeForPack = GetTimeForSale(SaleIndex);
        saleOffButton.onClick.AddListener(OnSaleOffClicked);
        // Clearing the static flag lets the next qualifying launch roll a new pack.
        if (!isInTimeForSale) isplaying = false;


    }

    private void Update()
    {
        if (!isInTimeForSale)
        {
            return;
        }
        int nowOnUpdate = DateTime.Now.Hour * 3600 + DateTime.Now.Minute * 60 + DateTime.Now.Second;

        int different = nowOnUpdate - LastTime;
        if (different < 0) different += 86400;
        if (different < TimeForPack)
        {
            ShowButtonHotSale(true);
            ShowTime(TimeForPack - different);
        }
        else
        {
            isInTimeForSale = false;
            ShowButtonHotSale(false);
        }
    }

    private void OnDisable()
    {
        timeSaleDialogText.text = string.Empty;
        timesalebuttons.text = string.Empty;
    }

    /// <summary>
    /// Example: v = 5025 gives 01:23:45 on the button, 01:23 in the dialog and 45 in the separate
    /// seconds text.
    /// </summary>
    private void ShowTime(int v)
    {
        if (v < 0) v = 0;
        TimeSpan ts = TimeSpan.FromSeconds(v);

        var date = string.Format("{0:D2}:{1:D2}:{2:D2}",
                                 (int)ts.Hours,
                                 (int)ts.Minutes,
                                 (int)ts.Seconds);
        timeSaleButtonText.text = date;
        timeSaleDialogText.text = ts.Hours.ToString("D2") + ":" + ts.Minutes.ToString("D2");
        timesalebuttons.text = ts.Seconds.ToString("D2");
    }

    private int NowDayToSecond()
    {
        return (DateTime.Now.Hour * 3600) + (60 * DateTime.Now.Minute) + DateTime.Now.Second;
    }

    private void OnSaleOffClicked()
    {
        ShowCurrentDialog();
    }

    private void ShowCurrentDialog()
    {
        Packs[SaleIndex].SetActive(true);
    }

    /// <summary>
    /// Durations in seconds: index 0 is one hour, 1 is two hours and 2 is four hours; any other
    /// index falls back to one hour.
    /// </summary>
    private int GetTimeForSale(int saleIndex)
    {
        switch (saleIndex)
        {
            case 0:
                return 3600;
            case 1:
                return 2 * 3600;
            case 2:
                return 4 * 3600;
            default:
                return 3600;
        }
    }

    private void ShowButtonHotSale(bool v)
    {
        for (int i = 0; i < hotSaleButtonGos.Count; i++)
        {
            hotSaleButtonGos[i].SetActive(v);
        }
    }
}
