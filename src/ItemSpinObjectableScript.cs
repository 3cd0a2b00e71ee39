using UnityEngine;
using Assets.Scripts.Singleton;

[CreateAssetMenu(fileName = "ItemSpin", menuName = "JalbeTor/ItemSpin")]
public class ItemSpinObjectableScript : ScriptableObject {

   
    public string NameItem=string.Empty;
    /// <summary>
    /// Lookup key for ItemSpinManager.GetItemSpinByID; keep it unique across assets.
    /// </summary>
    public string Key_Item = string.Empty;
    public ItemSpinType ItemType;
    public int Gold;
    public bool MustHave;

    public Sprite Icon;
    public int Rate;
}
