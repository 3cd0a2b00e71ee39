using UnityEngine;
using UnityEngine.UI;

public class UiItemCustom : MonoBehaviour
{
    public ItemSpinObjectableScript itemSpinObj;
    public Image _iconInstant;

    // Start is called before the first frame update
    void Start()
    {

    }
    /// <summary>
    /// Shows a wheel slot by copying the icon of the given spin item.
    /// </summary>
    public void setOnStart(ItemSpinObjectableScript _itemSpinObj)
    {
        itemSpinObj = _itemSpinObj;
        _iconInstant.sprite = _itemSpinObj.Icon;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
