/*
 * Sets the player's force field luc from a table of per-level entries, indexed by the saved force
 * level. A stored level N maps to entry N − 1, and 0 also maps to entry 0, so level 3 reads entry
 * 2.
 */
using Assets.Scripts.Singleton;
using UnityEngine;

[System.Serializable]
public class LevelUpdate
{
	public int Level;
	public float force;
}
public class LevelController : MonoBehaviour
{
	private PlayerController _PlayerCtrl;
	/// <summary>
	/// Ten null slots until they are filled in the inspector; setonStart skips a null entry.
	/// </summary>
	public LevelUpdate[] _ListLevelUp = new LevelUpdate[10];
	// Start is called before the first frame update
	void Start()
	{
		_PlayerCtrl = this.GetComponent<PlayerController>();
		setonStart();
	}

	public void PlayerForceUpdateAdd()
	{
		int IdLevel = StorageLocal.Instance.GetLevelForce();
		if (IdLevel > 0)
		{
			IdLevel--;
		}
		// An index past the end of the table leaves luc unchanged.
		if (IdLevel < _ListLevelUp.Length)
		{
			_PlayerCtrl.luc = _ListLevelUp[IdLevel].force;
		}
	}


	public void PlayerForceUpdateSub()
	{
		int IdLevel = StorageLocal.Instance.GetLevelForce();
		// A stored 0 leaves luc unchanged.
		if (IdLevel > 0)
		{
			IdLevel--;
			_PlayerCtrl.luc = _ListLevelUp[IdLevel].force;
		}

	}
	public void setonStart()
	{
		int IdLevel = StorageLocal.Instance.GetLevelForce();
		if (IdLevel > 0)
		{
			IdLevel--;
		}
		// A saved level past the configured entries uses the last one.
		if (IdLevel >= _ListLevelUp.Length)
		{
			IdLevel = _ListLevelUp.Length - 1;
		}
		if (_ListLevelUp[IdLevel] != null)
		{
			_PlayerCtrl = this.GetComponent<PlayerController>();

			_PlayerCtrl.luc = _ListLevelUp[IdLevel].force;

		}

	}




}
