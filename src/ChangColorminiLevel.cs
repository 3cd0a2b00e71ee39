/*
 * Tints the attached Image with one of two colours; Update reapplies isActive every frame, so
 * setting the field or calling isActiveColor both take effect, once Start has cached the Image.
 */
using UnityEngine;
using UnityEngine.UI;


public class ChangColorminiLevel : MonoBehaviour
{

    public Color NormalColor;
    public Color ActiveColor;
    public bool isActive;
    private Image _MyImage;
    // Use this for initialization
    void Start()
    {
        _MyImage = GetComponent<Image>();
    }

    // Update is called once per frame
    void Update()
    {
        isActiveColor(isActive);
    }
    public void isActiveColor(bool isactive)
    {
        isActive = isactive;
        if (isactive)
        {
            _MyImage.color = ActiveColor;
        }
        else
            _MyImage.color = NormalColor;
    }

}
