/*
 * Maps the stored rotate-force upgrade level to a row of LevelRotation and copies that row's
 * PlayerForce and speedRotate into the PlayerController's swingForce and speedRotate. The stored
 * level is 1-based, so each method first subtracts one unless the value is already 0. Start
 * applies the row once, and the Add and Sub methods reapply it after the stored level changes.
 */
using UnityEngine;
using Assets.Scripts.Singleton;

[System.Serializable]
public class LevelRotation
{
    public int Level;
    public float PlayerForce;
    public float speedRotate;
}
public class RotateLevelPlayer : MonoBehaviour {
    public LevelRotation[] _LevelUpdateRotation = new LevelRotation[10];
    PlayerController _PlayerCtrl;
	// Use this for initialization
	void Start () {
        _PlayerCtrl = GetComponent<PlayerController>();
        setonStart();
    }
    public void LevelRotateUpdateAddforce()
    {
        // A stored 3 gives index 2; an index at or past the array length leaves the controller
        // unchanged.
        int CurrentNumLv = StorageLocal.Instance.getLevelRotateForce();
        if (CurrentNumLv > 0)
        {
            CurrentNumLv--;
        }
        if (CurrentNumLv < _LevelUpdateRotation.Length)
        {
            _PlayerCtrl.swingForce = _LevelUpdateRotation[CurrentNumLv].PlayerForce;
            _PlayerCtrl.speedRotate = _LevelUpdateRotation[CurrentNumLv].speedRotate;

        }
    }
    public void LevelRotateUpdateSubforce()
    {
        int CurrentNumLv = StorageLocal.Instance.getLevelRotateForce();
        if (CurrentNumLv > 0)
        {
            CurrentNumLv--;
        }
        // A negative stored value is not decremented and fails this check, so the controller keeps
        // its values.
        if (CurrentNumLv >= 0)
        {
            _PlayerCtrl.swingForce = _LevelUpdateRotation[CurrentNumLv].PlayerForce;
            _PlayerCtrl.speedRotate = _LevelUpdateRotation[CurrentNumLv].speedRotate;

        }
    }
    /// <summary>
    /// A stored level past the array length uses the last row.
    /// </summary>
    public void setonStart()
    {
        
        int CurrentNumLv = StorageLocal.Instance.getLevelRotateForce();
        if (CurrentNumLv > 0)
        {
            CurrentNumLv--;
        }
        if (CurrentNumLv >= _LevelUpdateRotation.Length)
        {
            CurrentNumLv = _LevelUpdateRotation.Length - 1;
        }
        // A null row is skipped, which leaves the controller's previous values in place.
        if (_LevelUpdateRotation[CurrentNumLv] != null)
        {
            _PlayerCtrl = GetComponent<PlayerController>();
            _PlayerCtrl.swingForce = _LevelUpdateRotation[CurrentNumLv].PlayerForce;
            _PlayerCtrl.speedRotate = _LevelUpdateRotation[CurrentNumLv].speedRotate;
        }

    }
}
