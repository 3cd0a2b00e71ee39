using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shared event hub, created on first use and kept across scene loads. Listeners stay registered
/// until removed; those whose component was destroyed are skipped.
/// </summary>
public class EventDispatcher : MonoBehaviour
{
    static EventDispatcher _instance;

    public static EventDispatcher Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new GameObject("EventDispatcher").AddComponent<EventDispatcher>();
                DontDestroyOnLoad(_instance.gameObject);
            }
            return _instance;
        }
    }

    Dictionary<EventID, List<Action<object>>> _listeners = new Dictionary<EventID, List<Action<object>>>();

    public void RegisterListener(EventID eventID, Action<object> callback)
    {
        if (!_listeners.ContainsKey(eventID))
        {
            _listeners[eventID] = new List<Action<object>>();
        }
        _listeners[eventID].Add(callback);
    }

    /// <summary>
    /// Calls the listeners registered when the post starts, in registration order.
    /// </summary>
    public void PostEvent(EventID eventID, object param = null)
    {
        List<Action<object>> list;
        if (!_listeners.TryGetValue(eventID, out list))
        {
            return;
        }
        foreach (Action<object> callback in list.ToArray())
        {
            UnityEngine.Object target = callback.Target as UnityEngine.Object;
            if (callback.Target is UnityEngine.Object && target == null)
            {
                continue;
            }
            callback(param);
        }
    }

    public void RemoveListener(EventID eventID, Action<object> callback)
    {
        List<Action<object>> list;
        if (_listeners.TryGetValue(eventID, out list))
        {
            list.Remove(callback);
        }
    }
}
