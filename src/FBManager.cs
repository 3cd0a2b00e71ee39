using UnityEngine;

/// <summary>
/// Level-reached reporting. The analytics SDK behind it is not here, so events only go to the
/// log.
/// </summary>
public class FBManager : MonoBehaviour
{
    static FBManager _instance;

    public static FBManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new GameObject("FBManager").AddComponent<FBManager>();
                DontDestroyOnLoad(_instance.gameObject);
            }
            return _instance;
        }
    }

    public void PostLevel(string mode, string level)
    {
        Debug.Log("Analytics event: " + mode + " level " + level);
    }
}
