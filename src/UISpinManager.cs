/*
 * Runs the spin shop panel. It shows the gold and spin counts from storage, keeps them current
 * through the OnChangeGold and OnchangeNumberSpin events, and pulses the buy button's TweenScale
 * while no spins remain. Buying costs BuySpin gold for three spins, or opens the not-enough-gold
 * panel. Both listeners are removed when the panel is destroyed.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.Singleton;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class UISpinManager : MonoBehaviour
{
    public GameObject pnNotEnoughGold;
    int numberSpin;
    int Gold;
    public Text txtGold;
    public Text txtSpin;
    public int BuySpin = 500;
    public GameObject btnBuyItem;
    // Start is called before the first frame update
    void Start()
    {
        numberSpin = StorageLocal.Instance.GetNumberSpinning();
        txtSpin.text = numberSpin.ToString();
        ChecknumberSpinActivebtnScale();
        Gold = StorageLocal.Instance.getGold();
        // "n0" adds the culture's group separators and no decimals, so 12345 shows as "12,345".
        txtGold.text = Gold.ToString("n0");
        this.RegisterListener(EventID.OnChangeGold, OnChangeGoldEvent);
        this.RegisterListener(EventID.OnchangeNumberSpin, OnchangeNumberSpinEvent);
    }
    public void ChecknumberSpinActivebtnScale()
    {
        // Zero or fewer spins starts the buy button's scale tween; any positive count stops it.
        if (numberSpin <= 0)
        {
            btnBuyItem.GetComponent<TweenScale>().enabled = true;

        }
        else
        {

            btnBuyItem.GetComponent<TweenScale>().enabled = false;
        }
    }
    void OnchangeNumberSpinEvent(object obj)
    {
        numberSpin = (int)obj;
        txtSpin.text = numberSpin.ToString();
        ChecknumberSpinActivebtnScale();
    }
    void OnChangeGoldEvent(object obj)
    {
        Gold = (int)obj;
        txtGold.text = Gold.ToString("n0");
    }
    public void btnX_Click()
    {
        HUDGameControl.instance.SoundBtn_Click();
        HUDGameControl.instance.MapController.SetActive(true);
        gameObject.SetActive(false);
    }
    public void ExtraBonusSpin()
    {
        HUDGameControl.instance.SoundBtn_Click();
        // Compares against the cached Gold, which the OnChangeGold event keeps current. With the
        // default 500, 650 gold buys three spins and leaves 150, while 499 opens pnNotEnoughGold.
        if (Gold >= BuySpin)
        {
            Gold -= BuySpin;
            StorageLocal.Instance.setGold(Gold);
            StorageLocal.Instance.SubOrAddNumberSpin(3);
        }
        else
        {
            pnNotEnoughGold.SetActive(true);
        }
    }
    public void WatchVideo_Click()
    {
        HUDGameControl.instance.SoundBtn_Click();
        // No spins are added here; this only requests a rewarded ad of type ForSpin.
        AdsManager.Instance.ShowReward(AdsManager.RewardType.ForSpin);
    }
    private void OnDestroy()
    {
        this.RemoveEvent(EventID.OnChangeGold, OnChangeGoldEvent);
        this.RemoveEvent(EventID.OnchangeNumberSpin, OnchangeNumberSpinEvent);
    }
}
