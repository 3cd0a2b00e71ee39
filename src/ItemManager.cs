/*
 * Loads every ItemObjectableScript under Resources/Item once in Awake and serves them. GetItemByID
 * returns the first asset whose NameItem matches, or null, and the loaded array itself is handed
 * out.
 */
using UnityEngine;
using Assets.Scripts.Singleton;

public class ItemManager : Singleton<ItemManager>
{
    private ItemObjectableScript[] ListItems = null;
    private ItemManager() { }

    void Awake()
    {
        ListItems = Resources.LoadAll<ItemObjectableScript>("Item");
    }

    public ItemObjectableScript GetItemByID(string NameID)
    {
        foreach (ItemObjectableScript item in ListItems)
        {
            if (item.NameItem == NameID)
            {
                return item;
            }

        }

        return null;
    }

    public ItemObjectableScript[] LoadAllItemObject()
    {
        return ListItems;
    }
}
