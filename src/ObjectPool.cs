/*
 * Creates inactive copies of each prefab entry in Start and hands out one that is currently
 * inactive, chosen by prefab name or by entry index. Awake sets the static instance, but the
 * copies exist only after this Start has run. Neither lookup activates what it returns, so until
 * the caller does, the same object comes back.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class ObjectPooled
{
    public GameObject ObjectPrefbs;

    [HideInInspector]
    public List<GameObject> ListGameObjectPooleds;

    /// <summary>
    /// Number of copies made for this prefab in Start.
    /// </summary>
    public int Count;
}

public class ObjectPool : MonoBehaviour
{

    public static ObjectPool instance;

    public List<ObjectPooled> ListObjects;
	// Use this for initialization
	void Awake () {
        instance = this;
	}
	
	void Start () {
        foreach (var o in ListObjects)
        {
            for (int i = 0; i < o.Count; i++)
            {
                GameObject _g = Instantiate(o.ObjectPrefbs);
                _g.SetActive(false);
                o.ListGameObjectPooleds.Add(_g);
            }
        }
    }
    /// <summary>
    /// Scans every entry with a matching prefab name and keeps the last inactive copy found. It
    /// returns null if all copies are active or no name matches.
    /// </summary>
    public GameObject GetObjectInPooled(string namePref)
    {
        GameObject _GameObject = null;

        foreach (var o in ListObjects)
        {
            if (o.ObjectPrefbs.name == namePref)
            {
                foreach (var pooled in o.ListGameObjectPooleds)
                {
                    if (pooled.activeSelf)
                        continue;

                    _GameObject = pooled;
                }
            }
        }

        return _GameObject;
    }

    /// <summary>
    /// index picks an entry of ListObjects and must be in range. Its prefab name is then matched,
    /// so entries sharing a name are searched together.
    /// </summary>
    public GameObject GetObjectInPooled(int index)
    {
        GameObject _GameObject = null;

        foreach (var o in ListObjects)
        {
            if (o.ObjectPrefbs.name == ListObjects[index].ObjectPrefbs.name)
            {

                foreach (var pooled in o.ListGameObjectPooleds)
                {
                    if(pooled.gameObject == null)
                        continue;

                    if (pooled.activeSelf)
                        continue;

                    _GameObject = pooled;
                }
            }
        }

        return _GameObject;
    }
}
