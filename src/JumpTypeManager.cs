/*
 * Loads every JumpTypeObjectableScript under Resources/JumpType in Awake. GetJumpTypeByID scans
 * the assets in load order and returns the first one whose NameJump matches, or null, and the
 * shared array is returned as is.
 */
using UnityEngine;
using Assets.Scripts.Singleton;

public class JumpTypeManager : Singleton<JumpTypeManager>
{
    private JumpTypeObjectableScript[] ListJumpTypes = null;
    private JumpTypeManager() { }

    void Awake()
    {
        ListJumpTypes = Resources.LoadAll<JumpTypeObjectableScript>("JumpType");
    }

    public JumpTypeObjectableScript GetJumpTypeByID(string NameID)
    {
        foreach (JumpTypeObjectableScript jumpType in ListJumpTypes)
        {
            if (jumpType.NameJump == NameID)
            {
                return jumpType;
            }

        }

        return null;
    }

    public JumpTypeObjectableScript[] LoadAllJumpTypeObject()
    {
        return ListJumpTypes;
    }
}
