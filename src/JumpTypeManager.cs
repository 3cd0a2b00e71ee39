using UnityEngine;
using Assets.Scripts.Singleton;

public class JumpTypeManager : Singleton<JumpTypeManager>
{
    private JumpTypeObjectableScript[] Listskins = null;
    private JumpTypeManager() { }

    void Awake()
    {
        // Loads every asset under Resources/JumpType once; the list stays null until Awake.
        Listskins = Resources.LoadAll<JumpTypeObjectableScript>("JumpType");
    }

    /// <summary>
    /// Matches on NameJump; returns the first match, or null.
    /// </summary>
    public JumpTypeObjectableScript GetSkinByID(string NameID)
    {
        foreach (JumpTypeObjectableScript _skinitem in Listskins)
        {
            if (_skinitem.NameJump == NameID)
            {
                return _skinitem;
            }

        }

        return null;
    }

    public JumpTypeObjectableScript[] LoadAllSkinObject()
    {
        return Listskins;
    }
}
