/*
 * Drives one jump-choice button. On Start it restores a saved jump name, state and icon from
 * StorageLocal at index IdJump. On click it becomes the only selected button and pushes its jump
 * state to the player, to storage and to GameController. SetOnStart instead rebuilds the button
 * from whatever item sits in the Slot on JumpType. Selection is the isClick flag, which other
 * buttons clear and Update copies onto the highlight image each frame; Start must run before
 * ChooseJumpClick, since it fills the button list, slot and controller references the click uses.
 */
using Assets.Scripts.Singleton;
using UnityEngine;
using UnityEngine.UI;

public class ChooseJump : MonoBehaviour
{
    public Sprite _DefaultSprite;
    public Image BGJump;
    public Image ThisImgClickChoosed;
    public Text ThisText;
    public Image ImageBtn;
    Slot _JumpTypeSlot;
    /// <summary>
    /// The jump this button applies when clicked; SetOnStart sets it to None when the slot is
    /// empty.
    /// </summary>
    public PlayerController.JumpState _JumpState;
    public bool isClick;
    public GameObject JumpType;
    GameController _GameControll;
    private PlayerController _MainPlayerController;
    ChooseJump[] _ListChoose;
    /// <summary>
    /// Index into StorageLocal._JumpTypeChoosed that Start reads this button's saved choice from.
    /// </summary>
    public int IdJump;

    [SerializeField]
    JumpTypeObjectableScript[] ListJumpType;
    // Start is called before the first frame update
    private void Awake()
    {
        // Order matters: Start maps each JumpState to a fixed index, Wounded to 0 through Ninja to
        // 11, so the list needs at least twelve entries in that order.
        ListJumpType = Singleton<JumpTypeManager>.Instance.LoadAllJumpTypeObject();

    }
    void Start()
    {
        // With an empty saved array nothing is restored and the button keeps its scene sprite and
        // text; a non-empty array must hold an entry at IdJump.
        if (Singleton<StorageLocal>.Instance._JumpTypeChoosed.Length > 0)
        {
            if (Singleton<StorageLocal>.Instance._JumpTypeChoosed[IdJump] != null)
            {
                var _TypeJump = Singleton<StorageLocal>.Instance._JumpTypeChoosed[IdJump];
                // An empty saved name leaves the scene text in place, but the state and icon are
                // still restored.
                if (_TypeJump._txtnameTypeJump != string.Empty)
                {
                    ThisText.text = _TypeJump._txtnameTypeJump;
                    print(_TypeJump._txtnameTypeJump);

                }
                _JumpState = _TypeJump._JumpState;
                switch (_JumpState)
                {
                    case PlayerController.JumpState.Wounded:
                        ImageBtn.sprite = ListJumpType[0].Icon;
                        break;
                    case PlayerController.JumpState.Rock:
                        ImageBtn.sprite = ListJumpType[1].Icon;
                        break;
                    case PlayerController.JumpState.Twerk:
                        ImageBtn.sprite = ListJumpType[2].Icon;
                        break;
                    case PlayerController.JumpState.Stretch:
                        ImageBtn.sprite = ListJumpType[3].Icon;
                        break;
                    case PlayerController.JumpState.Frontflip:
                        ImageBtn.sprite = ListJumpType[4].Icon;
                        break;
                    case PlayerController.JumpState.Star:
                        ImageBtn.sprite = ListJumpType[5].Icon;
                        break;
                    case PlayerController.JumpState.BreakDance:
                        ImageBtn.sprite = ListJumpType[6].Icon;
                        break;
                    case PlayerController.JumpState.Butterfly:
                        ImageBtn.sprite = ListJumpType[7].Icon;
                        break;
                    case PlayerController.JumpState.Butterfly2:
                        ImageBtn.sprite = ListJumpType[8].Icon;
                        break;
                    case PlayerController.JumpState.Backflip:
                        ImageBtn.sprite = ListJumpType[9].Icon;
                        break;
                    case PlayerController.JumpState.Superman:
                        ImageBtn.sprite = ListJumpType[10].Icon;
                        break;
                    case PlayerController.JumpState.Ninja:
                        ImageBtn.sprite = ListJumpType[11].Icon;
                        break;
                    default:
                        break;
                }

            }
            else
            {
                ImageBtn.sprite = _DefaultSprite;
            }
        }
        // Read after the restore, so strJump holds the saved name when there was one; SetOnStart
        // puts it back when the slot is empty.
        strJump = ThisText.text;
        isClick = false;
        _MainPlayerController = FindObjectOfType<PlayerController>();
        // The list includes this button itself; ChooseJumpClick skips it by comparing names.
        _ListChoose = FindObjectsOfType<ChooseJump>();
        _JumpTypeSlot = JumpType.GetComponent<Slot>();
        _GameControll = FindObjectOfType<GameController>();
        ImageBtn.preserveAspect = true;
        BGJump.enabled = true;
        ThisImgClickChoosed.enabled = isClick;
    }
    #region CodeThayDanXuong

    public void SetOnStart()
    {
        _JumpTypeSlot = JumpType.GetComponent<Slot>();
        if (_JumpTypeSlot.item)
        {
            var item = _JumpTypeSlot.item;
            ImageBtn.sprite = item.GetComponent<Image>().sprite;
            ImageBtn.preserveAspect = true;
            _JumpState = item.GetComponent<items>()._JumpState;
        }
        else
        {
            ThisText.text = strJump;
            ImageBtn.sprite = _DefaultSprite;
            ImageBtn.preserveAspect = true;
            _JumpState = PlayerController.JumpState.None;
        }
    }
    #endregion
    // Update is called once per frame
    void Update()
    {
        ThisImgClickChoosed.enabled = isClick;
    }
    string strJump = string.Empty;
    public void ChooseJumpClick()
    {
        _MainPlayerController = FindObjectOfType<PlayerController>();
        SoundManager.PlaySFX(SoundManager.Load("Button click"));
        // Clears every other button's selection, so at most one is highlighted after the next
        // Update; a button whose object shares this one's name counts as this one and is not
        // cleared.
        for (int i = 0; i < _ListChoose.Length; i++)
        {
            if (_ListChoose[i].gameObject.name != gameObject.name)
            {
                _ListChoose[i].isClick = false;
            }
        }
        // Toggling means a second click on the selected button deselects it without touching the
        // player.
        isClick = !isClick;
        if (isClick)
        {
            if (_JumpTypeSlot.item != null)
            {
                // Posted only when the slot holds an item, but the state is applied either way, so
                // a button with an empty slot applies None.
                this.PostEvent(EventID.OnPlayerClickTichJump);
            }
            _MainPlayerController.CurrentStateJump = _JumpState;
            _MainPlayerController.CheckClickJumpWhenJumped();
            Singleton<StorageLocal>.Instance._JumpPlayerChoosed = _JumpState;
            _GameControll.CaculatorRestart();
        }
    }
}
