/*
 * Enables a daily reward button only when its configured weekday matches today's weekday from the
 * local clock, decided once in Start. Update copies isLock onto the Button component and the
 * PnLock panel every frame. BtnDailyClick adds gold to the stored total, relocks the button and
 * posts an event.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.Singleton;
public class UIBtnDailyReward : MonoBehaviour
{
    /// <summary>
    /// Numbered from Monday = 0, unlike System.DayOfWeek where Sunday is 0, so Start compares day
    /// by day instead of casting.
    /// </summary>
    public enum CurrentDay
    {
        Monday = 0,
        Tuesday = 1,
        Wednesday = 2,
        Thursday = 3,
        Friday = 4,
        Saturday = 5,
        Sunday = 6
    }

    public CurrentDay _MyDay;
    Button _MyButton;
    public GameObject PnLock;
    public bool isLock = true;
    // Use this for initialization
    public void Start()
    {
        // Locked is the default: a non-matching day and the Sunday case, which sets nothing, both
        // leave it true.
        isLock = true;
        DayOfWeek currentDay;
        // DateTime.Now is local device time, so the unlock follows the device's clock and time
        // zone.
        currentDay = System.DateTime.Now.DayOfWeek;

        _MyButton = GetComponent<Button>();
        print(currentDay);

        switch (_MyDay)
        {
            case CurrentDay.Monday:
                if (currentDay == DayOfWeek.Monday)
                {
                    isLock = false;
                }
                else
                {
                    isLock = true;
                }
                break;
            case CurrentDay.Tuesday:
                if (currentDay == DayOfWeek.Tuesday)
                {
                    isLock = false;
                }
                else
                {
                    isLock = true;
                }
                break;
            case CurrentDay.Wednesday:
                if (currentDay == DayOfWeek.Wednesday)
                {
                    isLock = false;
                }
                else
                {
                    isLock = true;
                }
                break;
            case CurrentDay.Thursday:
                if (currentDay == DayOfWeek.Thursday)
                {
                    isLock = false;
                }
                else
                {
                    isLock = true;
                }
                break;
            case CurrentDay.Friday:
                if (currentDay == DayOfWeek.Friday)
                {
                    isLock = false;
                }
                else
                {
                    isLock = true;
                }
                break;
            case CurrentDay.Saturday:
                if (currentDay == DayOfWeek.Saturday)
                {
                    isLock = false;
                }
                else
                {
                    isLock = true;
                }
                break;
            case CurrentDay.Sunday:
                break;
            default:
                break;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Checked every frame so any change to isLock, such as a click relocking the button, shows
        // on the next frame.
        if (isLock)
        {
            _MyButton.enabled = false;
            PnLock.SetActive(true);
        }
        else
        {
            _MyButton.enabled = true;
            PnLock.SetActive(false);
        }



    }

    /// <summary>
    /// Read-modify-write of the stored gold: 300 stored plus numberGold 50 saves 350. The event is
    /// posted only after the new total is saved.
    /// </summary>
    public void BtnDailyClick(int numberGold)
    {
        int MyGold = StorageLocal.Instance.getGold();
        MyGold = MyGold + numberGold;
        StorageLocal.Instance.setGold(MyGold);
        isLock = true;
        this.PostEvent(EventID.OnbtnDailyRewardClick);
    }
}
