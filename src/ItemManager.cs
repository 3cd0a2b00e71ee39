using UnityEngine;
using Assets.Scripts.Singleton;

public class ItemManager : Singleton<ItemManager>
{
    private ItemObjectableScript[] Listskins = null;
    private ItemManager() { }

    void Awake()
    {
        // Loads every asset under Resources/Item; the list is null until Awake runs.
        Listskins = Resources.LoadAll<ItemObjectableScript>("Item");
    }

    /// <summary>
    /// Linear search on NameItem; the first match wins, null when none.
    /// </summary>
    public ItemObjectableScript GetSkinByID(string NameID)
    {
        foreach (ItemObjectableScript _skinitem in Listskins)
        {
            if (_skinitem.NameItem == NameID)
            {
                return _skinitem;
            }

        }

        return null;
    }

    public ItemObjectableScript[] LoadAllItemObject()
    {
        return Listskins;
    }
}
