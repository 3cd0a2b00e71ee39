/*
 * Lets an item be dragged only when its IdBuyed is 1. A drag start posts an event, hides the
 * item's images, detaches it from its grid layout and shows a preview through
 * UIShowAvatarJumptype. Each drag step moves the item and the preview to the pointer, and the drag
 * end restores images, raycasts and layout. IdBuyed is read from the items component in Start or
 * setOnStart.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Draggable : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    /// <summary>
    /// Static, so all instances share one reference to the object being dragged; it is set at drag
    /// start and cleared at drag end.
    /// </summary>
    public static GameObject itemBegingDragged;
    Vector3 startposition;
    Transform startParent;
    GridLayoutGroup _Grid;
    items _items;
    public int IdBuyed;

    private void Start()
    {
        _items = GetComponent<items>();
        this.IdBuyed = _items.isBuyedItem;
        
    }
    /// <summary>
    /// Repeats Start's read so IdBuyed can be refreshed on demand.
    /// </summary>
    public void setOnStart()
    {
        _items = GetComponent<items>();
        this.IdBuyed = _items.isBuyedItem;
       
    }
    

    public void OnBeginDrag(PointerEventData eventData)
    {
        
        if (IdBuyed == 1)
        {
            itemBegingDragged = gameObject;
            this.PostEvent(EventID.OnBeginChangeSlot);


            startposition = transform.position;
            startParent = transform.parent;
            // Lets pointer raycasts pass through the dragged item to whatever lies beneath it.
            GetComponent<CanvasGroup>().blocksRaycasts = false;
            _Grid = GetComponentInParent<GridLayoutGroup>();
            // With the grid off, the layout no longer repositions the item while it follows the
            // pointer.
            _Grid.enabled = false;
            

            itemBegingDragged.GetComponent<Image>().enabled = false;
            itemBegingDragged.transform.Find("Image (1)").gameObject.SetActive(false);

            Image selecImg = itemBegingDragged.GetComponent<Image>();
            UIShowAvatarJumptype.instance.setImageShow(selecImg.sprite);
            UIShowAvatarJumptype.instance.setPositionImg(transform.position);
            UIShowAvatarJumptype.instance.setOnOffImg(true);

        }

    }
    public void OnDrag(PointerEventData eventData)
    {
        if (IdBuyed == 1)
        {
            Vector2 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // Keeps the item's own z, so only x and y follow the pointer.
            transform.position = new Vector3(mousePos.x, mousePos.y, transform.position.z);
            UIShowAvatarJumptype.instance.setPositionImg(transform.position);
        }
    }
    public void OnEndDrag(PointerEventData eventData)
    {
        UIShowAvatarJumptype.instance.setOnOffImg(false);
        if (IdBuyed == 1)
        {
            itemBegingDragged.GetComponent<Image>().enabled = true;
            itemBegingDragged.transform.Find("Image (1)").gameObject.SetActive(true);

            itemBegingDragged = null;
            GetComponent<CanvasGroup>().blocksRaycasts = true;

            _Grid.enabled = true;
            // A changed parent means the item ended on a different parent, and it is moved back to
            // its saved position.
            if (transform.parent != startParent)
            {

                print("vo panel active jump");
                transform.position = startposition;
                if (itemBegingDragged != null)
                {
                    itemBegingDragged.transform.SetParent(startParent);
                }

            }
            else print("vo lai panel ban dau");


            
        }
        // Posted whatever IdBuyed is, unlike the begin event.
        this.PostEvent(EventID.OnChangeSlot);
    }
}
