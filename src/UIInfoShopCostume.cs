/*
 * Info panel for the costume shop. It starts on the default skin with a cost of 0, and on each
 * OnClickbtnCostume event it shows the clicked skin's name, player avatar, cost and description.
 * UIShopCustomeManager.Buyitem_Click reads _key and txtCost to buy the skin they describe, then
 * calls setonStart with null to reset the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.Singleton;
public class UIInfoShopCostume : MonoBehaviour {

    public Sprite DefaultAvatar;
    public Text txtNameAvatar;
    public Image ImgInfo;
    public Text txtCost;
    public Text txtInfo;
    private string _DefaultKey = "Default skin";
    public string _key = "Default skin";
	void Start ()
    {
        EventDispatcherExtension.RegisterListener(this, EventID.OnClickbtnCostume, (param) => OnClickbtnCostumeEvent((skinsObjectableScript)param));
        txtNameAvatar.text = _DefaultKey;
        ImgInfo.sprite = DefaultAvatar;
        ImgInfo.SetNativeSize();
        txtCost.text = "0";
        _key = _DefaultKey;
        txtInfo.text = "stick mannn";
	}
    void OnClickbtnCostumeEvent(skinsObjectableScript param)
    {
        setonStart(param);

    }
    public void setonStart(skinsObjectableScript _p)
    {
        if (_p != null)
        {
            txtNameAvatar.text = _p.Name;
            ImgInfo.sprite = _p.AvatarPlayer;
            ImgInfo.SetNativeSize();
            // Buyitem_Click parses this text back into the price, so it must stay a plain integer.
            txtCost.text = _p.Cost.ToString();
            _key = _p.Key;
            txtInfo.text =_p.description;
        }
        else
        {
            // Null resets the key to the default skin and the cost to 0, but leaves the name label
            // empty instead of showing the default name.
            txtNameAvatar.text = string.Empty;
            ImgInfo.sprite = DefaultAvatar;
            ImgInfo.SetNativeSize();
            txtCost.text = "0";
            _key = _DefaultKey;
            txtInfo.text = "stick mannn";
        }
    }
}
