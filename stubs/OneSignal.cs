// Stand-in for the OneSignal push SDK: no push service is reached; it keeps what it was given
// (app id, handlers, display option) so a test can read it.
public class OSNotificationOpenedResult { }

public static class OneSignal
{
    public delegate void NotificationOpened(OSNotificationOpenedResult result);

    public enum OSInFocusDisplayOption { None, InAppAlert, Notification }

    public static OSInFocusDisplayOption inFocusDisplayType { get; set; } = OSInFocusDisplayOption.InAppAlert;

    /// <summary>The settings from the last StartInit.</summary>
    public static UnityBuilder builder { get; private set; }

    /// <summary>Whether EndInit was called.</summary>
    public static bool initialized { get; private set; }

    public static UnityBuilder StartInit(string appID, string googleProjectNumber = null)
    {
        builder = new UnityBuilder { appID = appID, googleProjectNumber = googleProjectNumber };
        return builder;
    }

    public class UnityBuilder
    {
        public string appID;
        public string googleProjectNumber;
        public NotificationOpened notificationOpenedDelegate;

        public UnityBuilder HandleNotificationOpened(NotificationOpened inNotificationOpenedDelegate)
        {
            notificationOpenedDelegate = inNotificationOpenedDelegate;
            return this;
        }

        public void EndInit() => initialized = true;
    }
}
