/*
 * On click, hides the assigned panel and shows the HUD's map controller again.
 */
using UnityEngine;
public class UIOffpanel : MonoBehaviour
{
    public GameObject pnOff;
    void Start()
    {

    }

    public void OffPnClick()
    {
        pnOff.SetActive(false);
        HUDGameControl.instance.MapController.SetActive(true);

    }


}
