using System;
using DevOne.Patterns;
using UnityEngine;

namespace DevOne.LocalAnalytic
{
    /// <summary>
    /// Counts launches in PlayerPrefs: ever, per calendar day played, and on the current day.
    /// </summary>
    public class LocalAnalytic : Singleton<LocalAnalytic>
    {
        public int logAppNumber;
        // 1 on the first day played, one more on each later day the game is started.
        public int logAppDay;
        public int logAppNumberInDay;

        public override void InitInAwake()
        {
            string today = DateTime.Now.Date.ToString("yyyy-MM-dd");
            logAppNumber = PlayerPrefs.GetInt("logAppNumber", 0) + 1;
            logAppDay = PlayerPrefs.GetInt("logAppDay", 0);
            logAppNumberInDay = PlayerPrefs.GetInt("logAppNumberInDay", 0);
            if (PlayerPrefs.GetString("logAppDate", string.Empty) != today)
            {
                logAppDay++;
                logAppNumberInDay = 0;
                PlayerPrefs.SetString("logAppDate", today);
            }
            logAppNumberInDay++;
            PlayerPrefs.SetInt("logAppNumber", logAppNumber);
            PlayerPrefs.SetInt("logAppDay", logAppDay);
            PlayerPrefs.SetInt("logAppNumberInDay", logAppNumberInDay);
        }
    }
}
