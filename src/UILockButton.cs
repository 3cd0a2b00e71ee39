/*
 * Keeps a lock flag for a UI button. The flag only shows when ChangeStateMyButton runs: that call
 * tints the image and turns off the Button that Start cached.
 */
using UnityEngine;
using UnityEngine.UI;
public class UILockButton : MonoBehaviour
{
    public Color _ColorNormal;
    public Color _ColorLock;

    [SerializeField] private bool isLock = true;
    public Image ImgButton;
    private Button _btnClick;

    public bool GetisLock()
    {
        return isLock;
    }
    public void setIsLock(bool _isLock)
    {

        isLock = _isLock;

    }

    void Start()
    {
       _btnClick = this.GetComponent<Button>();
    }
    /// <summary>
    /// Call this only after Start has cached _btnClick. Unlocking sets the tint to plain white.
    /// </summary>
    public void ChangeStateMyButton()
    {
        if (isLock)
        {
            ImgButton.color = _ColorLock;
            _btnClick.enabled=false;
        }
        else
        {
            ImgButton.color = Color.white;
             _btnClick.enabled=true;
        }
    }
}
