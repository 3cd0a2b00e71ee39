/*
 * Swaps the player's costume sprites when dispatcher events arrive, and restores the saved costume
 * when the object wakes. Awake subscribes to the skin-change and unequip events, then loads every
 * skin from the skins manager and applies the first one that storage marks as chosen, falling back
 * to the base body when none is. Two sprite layers work in opposition: applying a costume fills
 * _PlayerCl with the skin's sprites and hides the _PlayerNormalSkin renderers, while unequipping
 * makes the costume transparent and shows the base body again.
 */
using UnityEngine;
using Assets.Scripts.Singleton;
public class PlayerClothesCtrl : MonoBehaviour
{
    public enum eNumPlayerClothes
    {
        None = 0,
        TonyStark = 1,
        SantaClaus = 2,
        Hug = 3,
        SpiderMan = 4,
        DarthVander = 5,
        Batman = 6,
        Leesin = 7,
        Zoombie = 8,
        BoneMan = 9,
        BlueMan = 10,
        Monster = 11,

    }

    public PlayerClothes _PlayerCl;
    public PlayerClothes _PlayerNormalSkin;
    public PlayerController _PlayerCtrl;
    /// <summary>
    /// Static, so every instance shares one selected skin; ChangeSkin reads its sprites, so it has
    /// to be set before ChangeSkin runs.
    /// </summary>
    public static skinsObjectableScript _CurrentSkin;
    public skinsObjectableScript[] Allskins;

    void Awake()
    {
        EventDispatcherExtension.RegisterListener(this, EventID.OnChangeSkinPlayer, OnChangeSkinPlayerEvent);
        EventDispatcherExtension.RegisterListener(this, EventID.OnUnEquipClick, OnSetSkinNormal);
        // Runs after both listeners are registered, so the stored costume is applied before Start.
        SetCurrentSkinWhenResetorOutGame();
    }
    public void SetCurrentItemWhenResetOrOutGame()
    {

    }
    void OnSetSkinNormal(object a)
    {
        print("skin normal");
        // Alpha 0 leaves the costume sprites assigned but invisible.
        Color transparent = new Color(1, 1, 1, 0);
        ChangeSkin(transparent);
        // This has to come after ChangeSkin, because ChangeSkin ends by hiding the base body; in
        // the other order the base body would stay hidden.
        SetNormalSkin( true);
    }
    public void SetCurrentSkinWhenResetorOutGame()
    {
        Allskins = Singleton<SkinsManager>.Instance.LoadAllSkinObject();
        // Only the first chosen skin in load order is applied, because the loop returns at once;
        // if none is chosen or the array is empty, the base body is shown and _CurrentSkin keeps
        // its earlier value.
        foreach (skinsObjectableScript _skinsScriptable in Allskins)
        {
            bool isChosen = Singleton<StorageShopCustome>.Instance.GetCostumeisChoosed(_skinsScriptable.Key);
            if (isChosen)
            {
                _CurrentSkin = _skinsScriptable;
                
                ChangeSkin(Color.white);
                
                return;
            }
        }
        //chua chon skin
        SetNormalSkin(true);
        return;
    }
    public void SetNormalSkin(bool isOn)
    {
        // The same flag goes to every base-body renderer, so the base layer is entirely on or
        // entirely off.
        _PlayerNormalSkin._HeadSprite.enabled = isOn;
        _PlayerNormalSkin._NeckSprite.enabled = isOn;
        _PlayerNormalSkin._BodyTop.enabled = isOn;
        _PlayerNormalSkin._BodyBot.enabled = isOn;
        _PlayerNormalSkin._ArmPlayerTopLeft.enabled = isOn;
        _PlayerNormalSkin._ArmPlayerBotLeft.enabled = isOn;
        _PlayerNormalSkin._ArmPlayerTopRight.enabled = isOn;
        _PlayerNormalSkin._ArmPlayerBotRight.enabled = isOn;
        _PlayerNormalSkin._BodyBot.enabled = isOn;
        _PlayerNormalSkin._LegsLeftPlayerTop.enabled = isOn;
        _PlayerNormalSkin._LegsLeftPlayerBot.enabled = isOn;
        _PlayerNormalSkin._LegsRightPlayerTop.enabled = isOn;
        _PlayerNormalSkin._LegsRightPlayerBot.enabled = isOn;
        _PlayerNormalSkin._InstepLeft.enabled = isOn;
        _PlayerNormalSkin._InstepRight.enabled = isOn;
    }

    void OnChangeSkinPlayerEvent(object param)
    {
        
        // The cast expects a skinsObjectableScript payload; any other type throws
        // InvalidCastException.
        _CurrentSkin = (skinsObjectableScript)param;
        print(_CurrentSkin.name);
        print("ChangeSkinnnnn");
        // A white tint shows the skin's sprites in their own colors.
        ChangeSkin(Color.white);
    }

    void Start()
    {
        _PlayerCtrl = GetComponent<PlayerController>();
    }

    public void ChangeSkin(Color _c)
    {

        _PlayerCtrl = GetComponent<PlayerController>();
        // Without a costume layer, no sprites change, but the base body is still hidden below.
        if (_PlayerCl != null)
        {
            _PlayerCl._HeadSprite.sprite = _CurrentSkin.Head;
            _PlayerCl._NeckSprite.sprite = _CurrentSkin.Neck;
            _PlayerCl._BodyTop.sprite = _CurrentSkin.BodyTop;
            _PlayerCl._BodyBot.sprite = _CurrentSkin.BodyBot;
            _PlayerCl._ArmPlayerTopLeft.sprite = _CurrentSkin.HandLeft1;
            _PlayerCl._ArmPlayerBotLeft.sprite =  _CurrentSkin.HandLeft2;
            _PlayerCl._ArmPlayerTopRight.sprite =  _CurrentSkin.HandRight1;
            _PlayerCl._ArmPlayerBotRight.sprite =  _CurrentSkin.HandRight2;
            _PlayerCl._BodyBot.sprite = _CurrentSkin.BodyBot;
            _PlayerCl._LegsLeftPlayerTop.sprite =  _CurrentSkin.LegLeft1;
            _PlayerCl._LegsLeftPlayerBot.sprite =  _CurrentSkin.LegLeft2;
            _PlayerCl._LegsRightPlayerTop.sprite =  _CurrentSkin.LegRight1;
            _PlayerCl._LegsRightPlayerBot.sprite =  _CurrentSkin.LegRight2;
            _PlayerCl._InstepLeft.sprite = _CurrentSkin.InStepLeft;
            _PlayerCl._InstepRight.sprite = _CurrentSkin.InstepRight;
            // The tint goes on every costume renderer: white shows the art unchanged, and alpha 0
            // hides it.
            _PlayerCl._HeadSprite.color = _c;
            _PlayerCl._NeckSprite.color = _c;
            _PlayerCl._BodyTop.color = _c;
            _PlayerCl._BodyBot.color = _c;
            _PlayerCl._ArmPlayerTopLeft.color = _c;
            _PlayerCl._ArmPlayerBotLeft.color = _c;
            _PlayerCl._ArmPlayerTopRight.color = _c;
            _PlayerCl._ArmPlayerBotRight.color = _c;
            _PlayerCl._LegsLeftPlayerTop.color = _c;
            _PlayerCl._LegsLeftPlayerBot.color = _c;
            _PlayerCl._LegsRightPlayerTop.color = _c;
            _PlayerCl._LegsRightPlayerBot.color = _c;
            _PlayerCl._InstepLeft.color = _c;
            _PlayerCl._InstepRight.color = _c;


        }
        SetNormalSkin(false);

    }

    void OnDestroy()
    {
        // Removes the same two handlers that Awake registered, so the dispatcher no longer calls
        // this destroyed object.
        EventDispatcherExtension.RemoveEvent(this, EventID.OnChangeSkinPlayer, OnChangeSkinPlayerEvent);
        EventDispatcherExtension.RemoveEvent(this, EventID.OnUnEquipClick, OnSetSkinNormal);
    }
}
