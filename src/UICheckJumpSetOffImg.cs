/*
 * On every OnChangeSlot event, calls setImgLockAndImgKey(true) on the item in this object's Slot,
 * or disables the Slot component when it holds none.
 */
using UnityEngine;

public class UICheckJumpSetOffImg : MonoBehaviour
{
    Slot _MySlot;
    private void Awake()
    {
        this.RegisterListener(EventID.OnChangeSlot, OnchangeSlotEvent);
        _MySlot = GetComponent<Slot>();
    }
    void OnchangeSlotEvent(object obj)
    {
        if (_MySlot.item != null)
        {
            _MySlot.item.GetComponent<items>().setImgLockAndImgKey(true);
        }
        else
        {
            _MySlot.enabled = false;
        }
    }
    // Start is called before the first frame update
    void Start()
    {
    }
}
