/*
 * Keeps the flash-sale start time and pack index in PlayerPrefs; SALE_INDEX is shared with
 * FlashSales and reads as 0 when unset.
 */
using Assets.Scripts.Singleton;
using System;
using UnityEngine;
using UnityEngine.UI;

public class FlashSalesLocal :Singleton<FlashSalesLocal>
{

    #region 
    public void setTimeStartShowFs(DateTime CurrentDate)
    {
        PlayerPrefs.SetString("FS_STARTSHOW", CurrentDate.ToString());
    }
    public DateTime getTimeStartShowFS()
    {
        // Call setTimeStartShowFs first, because DateTime.Parse throws a FormatException when no
        // parsable value is stored.
        DateTime lastLogin = DateTime.Parse(PlayerPrefs.GetString("FS_STARTSHOW"));

        return lastLogin;
    }

    public void setSalesIndex(int idex)
    {
        PlayerPrefs.SetInt("SALE_INDEX",idex);
    }
    public int getSalesIdex()
    {
        return PlayerPrefs.GetInt("SALE_INDEX");
    }
    #endregion




}
