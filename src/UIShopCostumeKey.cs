/*
 * Badge on a shop tile that shows the can-buy sprite when CanBuy is true and the normal sprite
 * otherwise. setBuyed stores the flag and redraws the badge at once.
 */
using UnityEngine;
using UnityEngine.UI;
public class UIShopCostumeKey : MonoBehaviour {

    public Image _AvatarCanBuy;
    public Sprite _SpriteNormal;
    public Sprite _SpriteCanBuy;
    public bool CanBuy;
	void Start () {
	
	}

    public bool getBuyed()
    {
        return CanBuy;
    }
    public void setBuyed(bool _CanBuy)
    {
        CanBuy = _CanBuy;
        CheckBuyed();
    }

    public void CheckBuyed()
    {
        if (CanBuy)
        {
            _AvatarCanBuy.sprite = _SpriteCanBuy;
        }
        else
        {
            _AvatarCanBuy.sprite = _SpriteNormal;
        }
    }
}
