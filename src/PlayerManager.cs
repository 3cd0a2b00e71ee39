/*
 * Instantiates the player prefab at _PostionStart with no rotation and returns the GameObject of
 * the first PlayerController in the new hierarchy. Update spawns one player when isInstant is true
 * and then clears the flag.
 */
using Assets.Scripts.Singleton;
using UnityEngine;

public class PlayerManager : MonoBehaviour {
    public GameObject _PlayerPref;
    public Transform _PostionStart;
    bool isInstant = false;
    // Use this for initialization
    void Start () {
	}
    public GameObject GetNewPlayer()
    {
        GameObject playerRoot = Instantiate(_PlayerPref, _PostionStart.position, Quaternion.identity);
        return playerRoot.transform.GetComponentInChildren<PlayerController>().gameObject;
        
    }
    // Update is called once per frame
    void Update () {
        if (isInstant)
        {
            isInstant = false;
            GetNewPlayer();
        }
	}

}
