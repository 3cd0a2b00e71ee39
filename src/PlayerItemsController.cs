/*
 * Caches the PlayerController and the item list from ItemManager. SetonStart repeats that caching,
 * so it works even before Start, and then calls ChangeItemState on the player.
 */
using UnityEngine;
using Assets.Scripts.Singleton;

public class PlayerItemsController : MonoBehaviour {

    ItemObjectableScript[] ListItem;
    PlayerController _player;
    void Start () {
        _player = GetComponent<PlayerController>();
        ListItem = ItemManager.Instance.LoadAllItemObject();
    }
    public void SetonStart()
    {
        _player = GetComponent<PlayerController>();
        ListItem = ItemManager.Instance.LoadAllItemObject();
        _player.ChangeItemState();
    }

}
