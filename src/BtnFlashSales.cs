using Assets.Scripts.Singleton;
using System;
using UnityEngine;
using UnityEngine.UI;

public class BtnFlashSales : MonoBehaviour
{
    public Text txtTimeRemain;
    private int hours;
    private DateTime _StartDate;
    public GameObject[] packs;
    private int saleIndex;
    #region
    public int InputHours;
    public int InpuMinutes;
    public int InputSeconds;
    public float timeCount = 1;
    int minutes = 60;
    int seconds = 60;
    #endregion
    // Use this for initialization
    void Start()
    {
        #region
        // Shows the field defaults, so the text starts as 0:60:60 until something else writes it.
        txtTimeRemain.text = hours + ":" + minutes + ":" + seconds;
        #endregion
        saleIndex = FlashSalesLocal.Instance.getSalesIdex();
    }
    public void setOnStart()
    {
    }

    public void btnFs_Click()
    {
        // saleIndex comes from SALE_INDEX in storage and must be a valid index into packs.
        packs[saleIndex].SetActive(true);

    }
    // Update is called once per frame
    void Update()
    {


    }
}
