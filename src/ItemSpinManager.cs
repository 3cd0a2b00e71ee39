/*
 * Loads every ItemSpinObjectableScript under Resources/ItemSpin in Awake. GetItemSpinByID returns
 * the first match on Key_Item, or null. A lookup made before Awake iterates a null array and
 * throws.
 */
using UnityEngine;
using Assets.Scripts.Singleton;

public class ItemSpinManager : Singleton<ItemSpinManager>
{
    private ItemSpinObjectableScript[] ListItems = null;
    private ItemSpinManager() { }

    void Awake()
    {
        ListItems = Resources.LoadAll<ItemSpinObjectableScript>("ItemSpin");
    }

    public ItemSpinObjectableScript GetItemSpinByID(string NameID)
    {
        foreach (ItemSpinObjectableScript item in ListItems)
        {
            if (item.Key_Item == NameID)
            {
                return item;
            }

        }

        return null;
    }

    public ItemSpinObjectableScript[] LoadAllItemSpinObject()
    {
        return ListItems;
    }
}
