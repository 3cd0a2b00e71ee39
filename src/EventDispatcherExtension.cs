/*
 * Extension methods that let any MonoBehaviour register, post and remove events through the shared
 * EventDispatcher singleton. The calling component itself is not passed on to the dispatcher.
 */
using UnityEngine;

public static class EventDispatcherExtension
{
    public static void RegisterListener(this MonoBehaviour listener, EventID eventID, System.Action<System.Object> callback)
    {
        EventDispatcher.Instance.RegisterListener(eventID, callback);
    }

    public static void PostEvent(this MonoBehaviour sender, EventID eventID, System.Object param)
    {
        EventDispatcher.Instance.PostEvent(eventID, param);
    }

    /// <summary>
    /// Posts with a null payload, for events that carry no data.
    /// </summary>
    public static void PostEvent(this MonoBehaviour sender, EventID eventID)
    {
        EventDispatcher.Instance.PostEvent(eventID, null);
    }

    /// <summary>
    /// The callback given here is passed straight to the dispatcher's RemoveListener.
    /// </summary>
    public static void RemoveEvent(this MonoBehaviour listener, EventID id, System.Action<System.Object> callBack)
    {
        EventDispatcher.Instance.RemoveListener(id, callBack);
    }
}
