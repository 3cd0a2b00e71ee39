/*
 * Turns the sibling Button on or off from OnPlayerBlockBtnJump3 events. The payload must be a
 * bool: true blocks the button, false unblocks it. The listener lasts from Awake to OnDestroy.
 */
using UnityEngine;
using UnityEngine.UI;
public class UITutorial_ListenBlockbtnJump : MonoBehaviour
{
    void Awake()
    {
        this.RegisterListener(EventID.OnPlayerBlockBtnJump3,OnPlayerBlockBtnJump3Event);
    }

    void OnPlayerBlockBtnJump3Event(object obj)
    {
        bool isBlocked =(bool) obj;
        if (isBlocked)
        {
           // Only the Button component is disabled, so the object stays visible but ignores
           // clicks.
           GetComponent<Button>().enabled=false;
        }
        else
        {
            GetComponent<Button>().enabled=true;  
        }
       
    }
    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnDestroy()
    {
        this.RemoveEvent(EventID.OnPlayerBlockBtnJump3, OnPlayerBlockBtnJump3Event);
    }
}
