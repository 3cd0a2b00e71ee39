/*
 * An image that can be moved, given a sprite, and shown or hidden, reached through the static
 * instance. Only the first object to wake becomes instance. Awake hides the object at once, so
 * callers must show it with setOnOffImg.
 */
using UnityEngine;
using UnityEngine.UI;
public class UIShowAvatarJumptype : MonoBehaviour
{
    public static UIShowAvatarJumptype instance = null;
    public Image _AvatarShow;
    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        _AvatarShow = this.GetComponent<Image>();
        this.gameObject.SetActive(false);
    }
    public void setImageShow(Sprite _Img)
    {

        _AvatarShow.sprite = _Img;
    }
    public void setPositionImg(Vector2 Pos)
    {
        // The current z is kept, so only x and y change.
        this.gameObject.transform.position = new Vector3(Pos.x, Pos.y, this.gameObject.transform.position.z);
    }
    public void setOnOffImg(bool isOn)
    {
        this.gameObject.SetActive(isOn);
    }
}
