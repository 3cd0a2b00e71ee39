using UnityEngine;
using Assets.Scripts.Singleton;

public class PlayerItemsController : MonoBehaviour {

    ItemObjectableScript[] ListItem;
    PlayerController _p;
    void Start () {
        _p = GetComponent<PlayerController>();
        ListItem = ItemManager.Instance.LoadAllItemObject();
    }
    /// <summary>
    /// Fetches both references again so it works even when called before Start, then applies the
    /// item state.
    /// </summary>
    public void SetonStart()
    {
        _p = GetComponent<PlayerController>();
        ListItem = ItemManager.Instance.LoadAllItemObject();
        _p.ChangeItemState();
    }

}
