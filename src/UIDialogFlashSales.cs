/*
 * Closes itself and its two companion objects on the close button or an OnPlayerClickFs event, and
 * shows the companions whenever it is enabled.
 */
using UnityEngine;
using UnityEngine.UI;


public class UIDialogFlashSales : MonoBehaviour
{
    public GameObject _t;
    public GameObject _t2;
    // Use this for initialization
    void Start()
    {
         
        // Registered in Start and removed in OnDestroy, so events raised before the first Start
        // are not received.
        EventDispatcherExtension.RegisterListener(this, EventID.OnPlayerClickFs, OnPlayerClickFsEvent);
    }
    private void OnPlayerClickFsEvent(object obj)
    {
        btnX_Click();
    }
    private void OnEnable()
    {
        _t.SetActive(true);
        _t2.SetActive(true);
    }
    public void btnX_Click()
    {
        _t.SetActive(false);
        _t2.SetActive(false);
        gameObject.SetActive(false);
    }
    private void OnDestroy()
    {
        EventDispatcherExtension.RemoveEvent(this, EventID.OnPlayerClickFs, OnPlayerClickFsEvent);
    }
}
