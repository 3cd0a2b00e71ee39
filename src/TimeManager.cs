/*
 * Grants a once-per-day login reward of spins when the game starts. Start compares today's date
 * with the last login date held by StorageLocal. On a first login, or on a later day, it adds
 * numberSpin spins, saves today as the new login date, and on weekdays opens the daily reward
 * panel of UIStartScreen. A second login on the same day changes nothing.
 */
using Assets.Scripts.Singleton;
using UnityEngine;

public class TimeManager : MonoBehaviour
{
    private string _CurrentDate = "";
    private string _SaveDate = "";
    public UIStartScreen _ui;

    public int numberSpin = 1; // add number spin 1 time per login day

    void Start()
    {
        // The date is kept as a short date string in the current culture, and DateTime.Parse reads
        // it back under that same culture.
        _CurrentDate = System.DateTime.Now.Date.ToShortDateString();

        _SaveDate = StorageLocal.Instance.GetDateSavePlayerWhenPlayerLogin();

        print(_CurrentDate);
        print(_SaveDate);

        if (_SaveDate != string.Empty)
        {
            System.TimeSpan elapsed = System.DateTime.Parse(_CurrentDate).Date - System.DateTime.Parse(_SaveDate); // cal distan 
            // Days counts whole days: a date saved yesterday gives 1, and a saved date later than
            // today gives a negative value, so no spins are added.
            if (elapsed.Days > 0) // check login next day.
            {
                print("add number spin");
                StorageLocal.Instance.SubOrAddNumberSpin(numberSpin);
                StorageLocal.Instance.SetDateSavePlayerWhenPlayerLogin(_CurrentDate);

                // Sunday And Saturday 
                if (System.DateTime.Now.DayOfWeek != System.DayOfWeek.Saturday && System.DateTime.Now.DayOfWeek != System.DayOfWeek.Sunday)
                {
                    _ui.pnDailyReward.SetActive(true);
                   
                }
            }
            else
            {
                print("het luot add number spin");
            }
        }
        else
        {
            print("save CurrentDate");
            StorageLocal.Instance.SubOrAddNumberSpin(numberSpin);
            StorageLocal.Instance.SetDateSavePlayerWhenPlayerLogin(_CurrentDate);

            // Sunday And Saturday 
            if (System.DateTime.Now.DayOfWeek != System.DayOfWeek.Saturday && System.DateTime.Now.DayOfWeek != System.DayOfWeek.Sunday)
            {
                _ui.pnDailyReward.SetActive(true);
            }
        }
    }
}
