using UnityEngine;
using Assets.Scripts.Singleton;

[CreateAssetMenu(fileName = "Item", menuName = "JalbeTor/Item")]
public class ItemObjectableScript : ScriptableObject
{

   
    /// <summary>
    /// Lookup key for ItemManager.GetItemByID; keep it unique, since only the first match is
    /// returned.
    /// </summary>
    public string NameItem=string.Empty;
    public string Name_Key;
    public int Cost;
    public float Dame = 10;
    public string Kg = string.Empty;
    public Sprite Icon;
    public Sprite Avatar;
    public Sprite Avatar_spin;
    public string Description = string.Empty;
    public bool isactive = false;
}
