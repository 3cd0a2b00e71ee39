using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// What the Unity editor does for a scene or prefab: makes objects, adds components, and fills the
/// serialized fields (public or private) the way the inspector would.
/// </summary>
public static class Build
{
    const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

    /// <summary>A new object under the parent (or a root), with an optional tag.</summary>
    public static GameObject Obj(string name, Transform parent = null, string tag = null)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent, false);
        if (tag != null) go.tag = tag;
        return go;
    }

    /// <summary>A new object under the parent holding one component, returned.</summary>
    public static T Add<T>(string name, Transform parent = null, string tag = null) where T : Component
    {
        return Obj(name, parent, tag).AddComponent<T>();
    }

    /// <summary>Sets a field (any access, own or inherited) as the inspector would.</summary>
    public static void Set(object target, string field, object value)
    {
        for (Type t = target.GetType(); t != null; t = t.BaseType)
        {
            FieldInfo f = t.GetField(field, Any | BindingFlags.DeclaredOnly);
            if (f == null) continue;
            f.SetValue(target, value);
            return;
        }
        throw new MissingFieldException(target.GetType().Name, field);
    }

    /// <summary>Reads a field (any access, own or inherited).</summary>
    public static T Get<T>(object target, string field)
    {
        for (Type t = target.GetType(); t != null; t = t.BaseType)
        {
            FieldInfo f = t.GetField(field, Any | BindingFlags.DeclaredOnly);
            if (f != null) return (T)f.GetValue(target);
        }
        throw new MissingFieldException(target.GetType().Name, field);
    }
}
