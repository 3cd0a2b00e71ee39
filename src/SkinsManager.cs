/*
 * Loads every skin asset under Resources/skins in Awake. For each asset flagged isactive it sets
 * the costume state to true through StorageShopCustome.CostumeSetState, and afterwards it serves
 * lookups by Key.
 */
using UnityEngine;
using Assets.Scripts.Singleton;

public class SkinsManager : Singleton<SkinsManager>
{
    private skinsObjectableScript[] Listskins = null;

    private SkinsManager() { }

    void Awake()
    {
        Listskins = Resources.LoadAll<skinsObjectableScript>("skins");
        setisactiveOffSkin();
    }
    public void setisactiveOffSkin()
    {
        foreach (skinsObjectableScript _skinitem in Listskins)
        {
            if (_skinitem.isactive)
            {
                StorageShopCustome.Instance.CostumeSetState(_skinitem.Key, true);
            }

        }
    }
    public skinsObjectableScript GetSkinByID(string NameID)
    {
        foreach (skinsObjectableScript _skinitem in Listskins)
        {
            // The first asset with a matching Key wins; null is returned when none matches.
            if (_skinitem.Key == NameID)
            {
                return _skinitem;
            }

        }

        return null;
    }

    public skinsObjectableScript[] LoadAllSkinObject()
    {
        return Listskins;
    }
}
