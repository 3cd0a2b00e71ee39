/*
 * Shows a timed sale offer from the second logged app day on. The sale window opens on the day's
 * first launch and is saved in PlayerPrefs as seconds since midnight. Later launches read it back
 * and compare it with the window length chosen by the saved sale index. While the window is open,
 * Update recomputes the remaining seconds each frame, writes them as HH:MM:SS to two text fields
 * and hides the buttons when time runs out.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SaleOffController : MonoBehaviour
{

    [SerializeField]
    private List<GameObject> hotSaleButtonGos;

    [SerializeField]
    private Text timeSaleButtonText;

    [SerializeField]
    private Text timeSaleDialogText;

    [SerializeField]
    private Button saleOffButton;

    private int lastTimeForUsing;

    private bool isInTimeForSale;
    private int TimeForPack;

    /// <summary>
    /// Stored in PlayerPrefs with a default of 0. It chooses the window length through
    /// GetTimeForSale.
    /// </summary>
    public int SaleIndex
    {
        get
        {
            return PlayerPrefs.GetInt("SALE_INDEX", 0);
        }

        set
        {
            PlayerPrefs.SetInt("SALE_INDEX", value);
        }
    }

    /// <summary>
    /// Seconds since midnight when the window opened, kept in PlayerPrefs.
    /// </summary>
    public int LastTime
    {
        get
        {
            return PlayerPrefs.GetInt("SALE_LAST_TIME", 0);
        }

        set
        {
            PlayerPrefs.SetInt("SALE_LAST_TIME", value);
        }
    }

    void Awake()
    {
        ShowButtonHotSale(false);
        // Before app day 2 this returns early, so the buttons stay hidden, TimeForPack stays 0 and
        // no click listener is added.
        if (DevOne.Patterns.Singleton<DevOne.LocalAnalytic.LocalAnalytic>.Instance.logAppDay < 2)
            return;
        // The day's first launch opens a fresh window starting now.
        if (DevOne.Patterns.Singleton<DevOne.LocalAnalytic.LocalAnalytic>.Instance.logAppNumberInDay == 1)
        {
            //This is first time
            LastTime = NowDayToSecond();
            lastTimeForUsing = LastTime;
            isInTimeForSale = true;
            ShowButtonHotSale(true);
        }
        else
        {
            lastTimeForUsing = LastTime;
            int timeForPack = GetTimeForSale(SaleIndex);
            int now = NowDayToSecond();
            // Example: a window opened at 36000 (10:00), checked at 39600 (11:00), gives 3600.
            // That is under the 7200 for index 0, so the sale shows.
            int offsetSeconds = now - LastTime;
            if (offsetSeconds < timeForPack)
            {
                isInTimeForSale = true;
                ShowButtonHotSale(true);
            }
            else
            {
                isInTimeForSale = false;
                ShowButtonHotSale(false);
            }
        }
        TimeForPack = GetTimeForSale(SaleIndex);

        saleOffButton.onClick.AddListener(OnSaleOffClicked);
    }

    void OnSaleOffClicked()
    {
        ShowCurrentDialog();
    }

    void Update()
    {
        if (!isInTimeForSale)
            return;
        int now = NowDayToSecond();
        // Uses the start time captured in Awake rather than reading PlayerPrefs each frame.
        int offsetSeconds = now - lastTimeForUsing;

        if (offsetSeconds < TimeForPack)
        {
            ShowButtonHotSale(true);
            ShowTime(TimeForPack - offsetSeconds);
        }
        else
        {
            isInTimeForSale = false;
            ShowButtonHotSale(false);
        }

    }

    public static int NowDayToSecond()
    {
        // Seconds since local midnight. For example, 14:05:30 gives 50730.
        return DateTime.Now.Hour * 3600 + 60 * DateTime.Now.Minute + DateTime.Now.Second;
    }


    //Test for 2 hour
    private int GetTimeForSale(int index)
    {
        // Indexes 0 to 3 give 7200 s (2 hours), and any other index gives 3600 s.
        switch (index)
        {
            case 0:
                return 2 * 3600;
            case 1:
                return 2 * 3600;
            case 2:
                return 2 * 3600;
            case 3:
                return 2 * 3600;
            default:
                return 1* 3600;
        }
    }

    void ShowCurrentDialog()
    {
    }

    void ShowButtonHotSale(bool isShow)
    {
        foreach (var go in hotSaleButtonGos)
        {
            go.SetActive(isShow);
        }
    }

    void ShowTime(int second)
    {
        // A negative value is clamped so the display reads 00:00:00.
        if (second < 0)
            second = 0;
        // For example, 7199 s formats as 01:59:59.
        TimeSpan t = TimeSpan.FromSeconds(second);
        string answer = string.Format("{0:D2}:{1:D2}:{2:D2}",
                        t.Hours,
                        t.Minutes,
                        t.Seconds);


        timeSaleButtonText.text = answer;
        timeSaleDialogText.text = answer;
    }
}
