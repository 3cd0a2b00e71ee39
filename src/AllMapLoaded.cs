using UnityEngine;

/// <summary>
/// Holds the map prefabs chosen on the level select screen and carries them into the level scene.
/// A second copy, made when the start scene loads again, destroys itself.
/// </summary>
public class AllMapLoaded : MonoBehaviour
{
    public static AllMapLoaded instance;
    public GameObject[] _ListAllMap;

    void Awake()
    {
        if (instance != null && instance != this)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void setListAllMap(GameObject[] listMap)
    {
        _ListAllMap = listMap;
    }
}
