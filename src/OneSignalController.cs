/*
 * Initializes the OneSignal push SDK on start, registering a handler for opened notifications and
 * showing notifications while the app is in focus.
 */
using UnityEngine;

public class OneSignalController : MonoBehaviour
{
    static OneSignal.NotificationOpened wg;
    void Start()
    {
        OneSignal.StartInit("YOUR_ONESIGNAL_APP_ID", null)
      .HandleNotificationOpened(HandleNotificationOpened)
      .EndInit();

        OneSignal.inFocusDisplayType = OneSignal.OSInFocusDisplayOption.Notification;

    }
    private static void HandleNotificationOpened(OSNotificationOpenedResult result)
    {
    }

}
