/*
 * Loads the stored level's map prefab after hiding every Platform-tagged object. In killer mode it
 * also spawns enemies on the new map and refreshes the enemy counter. LoadNextLevel advances the
 * saved level, updates lock states, builds the next map and reports the level to FBManager under
 * the mode name. Killer mode is read once in Awake and stays fixed for this controller, while
 * ListMap comes from AllMapLoaded in Start.
 */
using Assets.Scripts.Configs;
using Assets.Scripts.Singleton;
using UnityEngine;

public class MapController : MonoBehaviour
{
    public GameObject[] ListMap;

    public int Level;

    bool iskillerMode;

    private void Awake()
    {
        // Read in Awake so the flag is set before Start loads the first level.
        iskillerMode = StorageLocal.Instance.iskillerMode;
    }

    private void Start()
    {
        ListMap = AllMapLoaded.instance._ListAllMap;

        Level = StorageLocal.Instance.Level;

        LoadLevel(Level);
    }

    public void setonStart()
    {
        LoadLevel(StorageLocal.Instance.Level);
    }

    private void LoadLevel(int index) {
        Level = index;

        // An index past the end of the map list does nothing: no platforms are hidden and no map
        // is made.
        if (Level < ListMap.Length) {
            offAllPlatform();

            GameObject map = Instantiate(ListMap[Level]);

            map.SetActive(true);

            if (iskillerMode) {
                map.GetComponent<MapControlInstantEnemy>().setonStart();
                GetComponent<killermode>().setonStart();
            }
        }
    }

    public void LoadNextLevel()
    {
        // A level still marked LastWin becomes Opened once it is passed.
        if (StorageLocal.Instance.getLevelLock(Level) == LvlockType.LastWin)
            StorageLocal.Instance.setLevelLock(Level, LvlockType.Opened);

        // newLevel is the stored level plus one. For example, stored 3 gives newLevel 4, which
        // also triggers SetOverLevel5(1).
        int newLevel = StorageLocal.Instance.Level;

        StorageLocal.Instance.Level++;

        newLevel += 1;
        Level = newLevel;

        print("Lv SAVE :" + newLevel);

        if (newLevel >= 4)
        {
            StorageLocal.Instance.SetOverLevel5(1);
        }

        int levelUnlock = newLevel;

        // Only a Locked next level becomes LastWin, and an already opened level keeps its state.
        if (StorageLocal.Instance.getLevelLock(levelUnlock) == LvlockType.Locked)
        {
            StorageLocal.Instance.setLevelLock(levelUnlock, LvlockType.LastWin);
        }

        // If there is no map at this index, the level counter still advances and the level is
        // still reported.
        if (levelUnlock < ListMap.Length)
        {
            offAllPlatform();

            GameObject map = Instantiate(ListMap[levelUnlock]);

            map.SetActive(true);

            if (iskillerMode)
            {
                map.GetComponent<MapControlInstantEnemy>().setonStart();
                GetComponent<killermode>().setonStart();
            }
        }

        if (iskillerMode)
        {
            FBManager.Instance.PostLevel("KillerMode", newLevel + string.Empty);
        }
        else
        {
            FBManager.Instance.PostLevel("ParkourMode", newLevel + string.Empty);
        }
    }

    public void offAllPlatform() {
        GameObject[] platforms = GameObject.FindGameObjectsWithTag("Platform");

        foreach (GameObject platform in platforms)
        {
            platform.SetActive(false);
        }
    }
}
