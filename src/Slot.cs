/*
 * Accepts a dragged item as its first child when the slot is empty, and tells any tutorial
 * component on the same object that a drop happened; an occupied slot leaves the item where it is.
 */
using Assets.Scripts.Singleton;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Slot : MonoBehaviour, IDropHandler
{
    private UITutorialJumpTypeChoosed _UITJumpetypeChoosed;
    private void Awake()
    {
        if (GetComponent<UITutorialJumpTypeChoosed>() != null)
        {
            _UITJumpetypeChoosed = GetComponent<UITutorialJumpTypeChoosed>();
        }
    }
    /// <summary>
    /// The slot's content is its first child; null when it has none, which is what OnDrop tests.
    /// </summary>
    public GameObject item
    {
        get
        {
            if (transform.childCount > 0)
            {
                return transform.GetChild(0).gameObject;
            }
            return null;
        }
    }
    #region Implementation of IDropHandler

    public void OnDrop(PointerEventData eventData)
    {

        if (!item)
        {
            // Reparenting to this transform is what places the item; Draggable.itemBegingDragged
            // must be set here.
            Draggable.itemBegingDragged.transform.SetParent(transform);
            #region
            if (_UITJumpetypeChoosed != null)
            {
                _UITJumpetypeChoosed.PostEventIsDroped();
            }
            #endregion
        }
        else
        {
            if (Draggable.itemBegingDragged != null)
            {
                print("trung roi ong co noi");
            }
        }
    }
    #endregion
}
