using UnityEngine;
using Assets.Scripts.Singleton;

public class ItemSpinManager : Singleton<ItemSpinManager>
{
    private ItemSpinObjectableScript[] Listskins = null;
    private ItemSpinManager() { }

    void Awake()
    {
        // Loads every asset under Resources/ItemSpin once; the list stays null until Awake.
        Listskins = Resources.LoadAll<ItemSpinObjectableScript>("ItemSpin");
    }

    /// <summary>
    /// Matches on Key_Item, not NameItem; the first match wins, null when none.
    /// </summary>
    public ItemSpinObjectableScript GetSkinByID(string NameID)
    {
        foreach (ItemSpinObjectableScript _skinitem in Listskins)
        {
            if (_skinitem.Key_Item == NameID)
            {
                return _skinitem;
            }

        }

        return null;
    }

    public ItemSpinObjectableScript[] LoadAllItemSpinObject()
    {
        return Listskins;
    }
}
