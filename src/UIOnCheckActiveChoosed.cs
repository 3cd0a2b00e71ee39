/*
 * On each OnChangeSlot event, calls setImgLockAndImgKey(false) on the item in this object's Slot;
 * an empty slot is left alone.
 */
using UnityEngine;

public class UIOnCheckActiveChoosed : MonoBehaviour
{
    Slot _MySlot;
    private void Awake()
    {
        this.RegisterListener(EventID.OnChangeSlot, OnchangeSlotEvent);
    }
    void OnchangeSlotEvent(object obj)
    {
        if(_MySlot.item != null)
        {
            _MySlot.item.GetComponent<items>().setImgLockAndImgKey(false);
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        _MySlot = GetComponent<Slot>();
    }
}
