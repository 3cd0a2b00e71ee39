/*
 * Shows the player's remaining spins and locks the spin button when none are left. The count is
 * read from storage at start and checked again on every OnchangeNumberSpin event.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.Singleton;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class UIBtnSpinController : MonoBehaviour
{
    public Image ImgLock;
    public Text txtSpin;
    public bool isLock;
    public GameObject ButtonWatchVideo;
    private Button _btnSpin;

    void Start()
    {
        // The Button must be cached before SetonStart, which enables and disables it.
        _btnSpin = GetComponent<Button>();
        this.RegisterListener(EventID.OnchangeNumberSpin, OnchangeNumberSpinEvent);
        SetonStart();

    }

    /// <summary>
    /// Same lock rule as SetonStart: a count of 0 disables the Button and shows ImgLock, and 2
    /// unlocks it. Only SetonStart writes txtSpin.
    /// </summary>
    void OnchangeNumberSpinEvent(object obj)
    {
        // The payload must be an int; the unboxing cast throws otherwise.
        int numberSpin = (int)obj;
        if (numberSpin > 0)
        {
            isLock = false;
        }
        else
        {
            isLock = true;
        }
        if (isLock)
        {
            _btnSpin.enabled = false;
            ImgLock.enabled = true;
        }
        else
        {
            _btnSpin.enabled = true;
            ImgLock.enabled = false;
        }
    }

    public void SetonStart()
    {
        int numberSpin = StorageLocal.Instance.GetNumberSpinning();
        if (numberSpin > 0)
        {
            isLock = false;
        }
        else
        {
            isLock = true;
        }
        if (isLock)
        {
            _btnSpin.enabled = false;
            ImgLock.enabled = true;
        }
        else
        {
            _btnSpin.enabled = true;
            ImgLock.enabled = false;
        }
        txtSpin.text = numberSpin.ToString();
    }
    // Update is called once per frame
    void Update()
    {

    }
}
