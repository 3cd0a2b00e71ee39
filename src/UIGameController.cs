/*
 * Runs the in-game HUD. It resets panels, tweens and the power bar on Start and on setonStart,
 * copies gold changes into six labels, and switches between the menu, blood and sound tabs. While
 * the push button is held, Update swings a fill bar back and forth and reads its fill as Xforce.
 * Releasing hands that force once to GameController.btnStartClick, and CanPress then stays false
 * until setonStart. The zoom toggle moves the ProCamera2D between following the player at size 20
 * and a draggable target at size 35, and blocks pushing while zoomed.
 */
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.Singleton;
using Com.LuisPedroFonseca.ProCamera2D;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UIGameController : MonoBehaviour
{
    public Text txtGoldInGame, txtGoldPower, txtGoldItems, txtGold, txtGoldInLuckypn, txtGoldInPowerPn;
    public Image _ImagePush;
    public bool ispressed;
    [Header("GameObject")] public GameObject EnemyNum, HealthPlayer;
    [Header("PanelMenuName")] public GameObject BGMenuPanel;
    public GameObject BGBloodPanel, BGSoundPanel;
    [Header("btnPanelMenuName")] public GameObject BtnMenuBg;
    public GameObject BtnBloodBg, BtnSoundBg;
    [Header("Panel")] public GameObject TriggerSlow;
    public GameObject PanelMenu, PanelClothes, PanelPower, PanelChooseJump, PanelChooseItem, btnStart, PanelWin, RestartPanel, CountinPanel;
    public GameObject UICameraControl, UIImgOffMenupn;
    public Sprite UiSpriteZoomIn, UISpriteZoomOut;
    public Image UIZoom;
    public GameObject PnIpadTop, PnIpadBot;
    private GameController _GameControl;
    /// <summary>
    /// SetupChooseJump stores entry i at index i of StorageLocal._JumpTypeChoosed, and each
    /// ChooseJump reads its entry back by IdJump. So this array should be ordered by IdJump, and
    /// storage must hold at least as many entries as the array.
    /// </summary>
    public ChooseJump[] _ListChoose;
    public float Xforce;
    public TweenPosition[] _TweenPosTypeShop;
    public TweenPosition[] _Tweenbtn;
    public TweenPosition tweenbtnOffHoldHand;
    public TouchScreen _Touch;
    /// <summary>
    /// Scene position of the hold-hand button, captured on Start so setonStart can return the
    /// button there after its tween has moved it.
    /// </summary>
    Vector2 StartposHoldHand;
    private bool isZoom;
    private Camera _MainCamera;
    bool pressed;
    /// <summary>
    /// Allows one launch per round: it is cleared by the first release that reaches btnStartClick
    /// and set again only by Start or setonStart.
    /// </summary>
    public bool CanPress = true;
    private bool isTutorial;
    ProCamera2D _ProCam;
    /// <summary>
    /// Direction of the power-bar fill, +1 filling and -1 draining. It starts at -1 with the bar
    /// empty, so the first pressed frame sees fill 0, flips it to +1, and the bar fills upward.
    /// </summary>
    public int Direc = -1;

    void Awake()

    {
        // Fetched in Awake so that Start can call setonStart on it; the scene needs an object
        // tagged TouchScreen.
        _Touch = GameObject.FindGameObjectWithTag("TouchScreen").GetComponent<TouchScreen>();
    }

    // Start is called before the first frame update
    void Start()
    {
        _MainCamera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
        if (Singleton<StorageLocal>.Instance.iskillerMode)
        {
            EnemyNum.SetActive(true);
            HealthPlayer.SetActive(true);
        }
        else
        {
            EnemyNum.SetActive(false);
            HealthPlayer.SetActive(false);
        }

        setOffBGAllMenu();
        SetOffOutlinebtnAllMenu();
        BtnMenuBg.GetComponent<Outline>().enabled = true;
        UIImgOffMenupn.SetActive(true);
        BGMenuPanel.SetActive(true);
        StartposHoldHand = tweenbtnOffHoldHand.gameObject.transform.localPosition;
        // Plays the launch-button tweens backwards and the shop tweens forwards, then disables the
        // launch-button tweens, giving the layout used before a launch.
        setupTweenbtn(false);
        setupTweenShop(true);
        setoffTweenbtn();
        _ProCam = FindObjectOfType<ProCamera2D>();
        _GameControl = GetComponent<GameController>();
        _Touch.setonStart();
        PanelChooseJump.SetActive(false);
        PanelChooseItem.SetActive(false);
        PanelPower.SetActive(false);
        RestartPanel.SetActive(false);
        CountinPanel.SetActive(false);
        tweenbtnOffHoldHand.enabled = false;
        CanPress = true;
        ispressed = false;
        _ImagePush.fillAmount = 0;
        Direc = -1;
        // A click outside the menu sets time back to scale 1 and resets the menu to its first tab.
        this.RegisterListener(EventID.OnPlayerClickOutMenu, (param) => OnPostEvenPlayerClickOutMenu());
        this.RegisterListener(EventID.OnChangeGold, OnchangeGold);
        int gold = Singleton<StorageLocal>.Instance.getGold();
        // "n0" adds the culture's group separators and no decimals, so 12345 shows as "12,345".
        string _goldFormat = gold.ToString("n0");
        txtGold.text = _goldFormat;
        txtGoldItems.text = _goldFormat;
        txtGoldPower.text = _goldFormat;
        txtGoldInGame.text = _goldFormat;
        txtGoldInLuckypn.text = _goldFormat;
        txtGoldInPowerPn.text = _goldFormat;
        // In the tutorial scene the release force is fixed instead of read from the bar; see
        // PointerUp_Click.
        if (SceneManager.GetActiveScene().name == "Tutorial")
        {
            isTutorial = true;
        }
    }

    void OnchangeGold(object obj)
    {
        // The event payload must be a boxed int, or this cast throws.
        int ChangeGold = (int)obj;
        string _goldFormat = ChangeGold.ToString("n0");
        txtGold.text = _goldFormat;
        txtGoldItems.text = _goldFormat;
        txtGoldPower.text = _goldFormat;
        txtGoldInGame.text = _goldFormat;
        txtGoldInLuckypn.text = _goldFormat;
        txtGoldInPowerPn.text = _goldFormat;
    }
    private void OnDestroy()
    {
        this.RemoveEvent(EventID.OnChangeGold, OnchangeGold);
    }

    void OnPostEvenPlayerClickOutMenu()
    {
        Time.timeScale = 1;
        PanelMenu.SetActive(false);
        setOffBGAllMenu();
        SetOffOutlinebtnAllMenu();
        BtnMenuBg.GetComponent<Outline>().enabled = true;
        BGMenuPanel.SetActive(true);
        UIImgOffMenupn.SetActive(true);
    }

    /// <summary>
    /// Resets the HUD for a new round and is used by NextLevel. Unlike Start, it also resets the
    /// Coutin panel, shows TriggerSlow, moves the hold-hand button back and clears pressed. The
    /// touch screen is fetched again only outside the tutorial scene.
    /// </summary>
    public void setonStart()
    {
        if (SceneManager.GetActiveScene().name != "Tutorial")
        {
            _Touch = GameObject.FindGameObjectWithTag("TouchScreen").GetComponent<TouchScreen>();
            _Touch.setonStart();
        }

        setupTweenbtn(false);
        setupTweenShop(true);
        CountinPanel.GetComponent<Coutin>().setonStart();
        setOffBGAllMenu();
        SetOffOutlinebtnAllMenu();
        BtnMenuBg.GetComponent<Outline>().enabled = true;
        BGMenuPanel.SetActive(true);
        TriggerSlow.SetActive(true);
        PanelMenu.SetActive(false);
        PanelChooseJump.SetActive(false);
        PanelChooseItem.SetActive(false);
        PanelPower.SetActive(false);
        RestartPanel.SetActive(false);
        CountinPanel.SetActive(false);
        tweenbtnOffHoldHand.gameObject.transform.localPosition = StartposHoldHand;
        tweenbtnOffHoldHand.enabled = false;
        CanPress = true;
        ispressed = false;
        pressed = false;
        _ImagePush.fillAmount = 0;
        Direc = -1;
    }

    /// <summary>
    /// Only hides the three tab backgrounds; callers then turn on the chosen tab's background and
    /// button outline.
    /// </summary>
    public void setOffBGAllMenu()
    {
        BGMenuPanel.SetActive(false);
        BGBloodPanel.SetActive(false);
        BGSoundPanel.SetActive(false);
    }

    public void SetOffOutlinebtnAllMenu()
    {
        BtnMenuBg.GetComponent<Outline>().enabled = false;
        BtnBloodBg.GetComponent<Outline>().enabled = false;
        BtnSoundBg.GetComponent<Outline>().enabled = false;
    }
    public void setoffTweenbtn()
    {
        foreach (var item in _Tweenbtn)
        {
            item.enabled = false;
        }
    }
    /// <summary>
    /// Both branches enable each tween before playing it, so the tweens run even after
    /// setoffTweenbtn has disabled them.
    /// </summary>
    public void setupTweenbtn(bool state)
    {
        if (state)
        {
            foreach (var item in _Tweenbtn)
            {
                item.enabled = true;
                item.PlayForward();
            }
        }
        else
        {
            foreach (var item in _Tweenbtn)
            {
                item.enabled = true;
                item.PlayReverse();
            }
        }
    }
    public void setupTweenShop(bool state)
    {
        if (state)
        {
            foreach (var item in _TweenPosTypeShop)
            {
                item.PlayForward();
            }
        }
        else
        {
            foreach (var item in _TweenPosTypeShop)
            {
                item.PlayReverse();
            }
        }
    }
    // Update is called once per frame
    void Update()
    {
        if (CanPress)
        {
            if (ispressed)
            {
                // Stays set until setonStart, so once a push starts, Update neither restores the
                // camera nor turns isCanPush back on for the rest of the round.
                pressed = true;
                if (isZoom)
                {
                    // Pressing while zoomed first snaps the camera back to size 20.
                    _ProCam.UpdateScreenSize(20, 0, EaseType.Linear);
                    isZoom = false;
                }

                // Unity clamps fillAmount to 0..1, so the bar stops exactly at an end and the sign
                // flips there. At 1.5 per second, a sweep from empty to full takes about 0.67 s.
                // For example, fill 0.9 with deltaTime 0.1 becomes 1.0 (clamped from 1.05), and
                // the next frame turns it back down.
                if (_ImagePush.fillAmount >= 1f || _ImagePush.fillAmount <= 0f)
                {
                    Direc = -Direc;
                }

                _ImagePush.fillAmount += Direc * Time.deltaTime * 1.5f;
                // Color channels run from 0 to 1, so the < 255 checks never stop it. The green
                // channel drifts opposite to the fill, at the same 1.5 rate, held within 0 and 1
                // so it turns back with the bar.
                if (_ImagePush.color.g < 255)
                {
                    var _color = new Color();
                    _color = _ImagePush.color;
                    if (_color.g < 255 && _color.g >= 0)
                    {
                        _color.g = Mathf.Clamp01(_color.g - Direc * Time.deltaTime * 1.5f);
                        _ImagePush.color = _color;
                    }
                }

                // Xforce is the bar's fill, from 0 to 1; PointerUp_Click passes it on as the
                // launch force.
                Xforce = Mathf.Abs(_ImagePush.fillAmount);
            }
        }

        // Zoom blocks pushing. Otherwise, before any push, pushing is allowed and the camera
        // returns to size 20 if something else changed it.
        if (isZoom)
        {
            _GameControl.isCanPush = false;
        }
        else if (!pressed)
        {
            _GameControl.isCanPush = true;
            if (_MainCamera.orthographicSize != 20)
            {

                _ProCam.UpdateScreenSize(20, 0, EaseType.Linear);
            }
        }

        // TriggerSlow is hidden once the player has jumped; setonStart shows it again.
        if (_GameControl._PlayerController.isjumped)
        {
            if (TriggerSlow.activeSelf)
            {
                TriggerSlow.SetActive(false);
            }
        }

        // Checked every frame, so a resize or rotation updates the PnIpadTop and PnIpadBot panels
        // straight away.
        CheckSizeScreen();
    }

    #region Button Action
    public void PointerDown_Click()
    {
        // Does nothing while zoomed or after a push has started, because isCanPush is false then.
        if (_GameControl.isCanPush)
        {
            ispressed = true;
            this.PostEvent(EventID.OnPlayerpressed);
        }
    }
    public void PointerUp_Click()
    {
        if (_GameControl.isCanPush)
        {
            float force = 0;
            if (!isTutorial)
            {
                force = Xforce;
            }
            else
            {
                // In the tutorial scene every release launches with 0.99, whatever the bar shows.
                force = 0.99f;
            }

            ispressed = false;
            // Only the first release of a round launches; later releases still post
            // OnPlayerPointerUp and replay the tweens.
            if (CanPress)
            {
                _GameControl.btnStartClick(force);
                CanPress = false;
            }
            this.PostEvent(EventID.OnPlayerPointerUp);
            setupTweenShop(false);
            setupTweenbtn(true);
        }
    }
    #endregion
    #region ChooseJump
    /// <summary>
    /// Each button is first reset through SetOnStart. What gets stored is therefore the state from
    /// its Slot, or, with an empty slot, None together with the name kept in strJump.
    /// </summary>
    public void SetupChooseJump()
    {
        for (int i = 0; i < _ListChoose.Length; i++)
        {
            _ListChoose[i].isClick = false;
            _ListChoose[i].SetOnStart();

            TypeJump _TypeJump = new TypeJump();
            _TypeJump._txtnameTypeJump = _ListChoose[i].ThisText.text;
            _TypeJump._JumpState = _ListChoose[i]._JumpState;
            Singleton<StorageLocal>.Instance._JumpTypeChoosed[i] = _TypeJump;
        }
        
    }
    public void PanelChooseJumpExit_Click()
    {
        SoundManager.PlaySFX(SoundManager.Load("Button click"));
        SetupChooseJump();
        this.PostEvent(EventID.OnPlayerClickXChoosseJump);
        PanelChooseJump.SetActive(false);
    }

    #endregion
    public void PanelChooseJump_Click()
    {
        SoundManager.PlaySFX(SoundManager.Load("Button click"));
        if (_GameControl.isCanPush)
        {
            PanelChooseJump.SetActive(true);
        }
    }

    public void NextLevel()
    {
        setonStart();
        _GameControl.LoadNextLevel();
        var level = Singleton<StorageLocal>.Instance.Level;
        PanelWin.SetActive(false);
        SoundManager.PlaySFX(SoundManager.Load("Button click"));
    }
    public void ActivePanelWin()
    {
        PanelWin.SetActive(true);
    }
    public void PanelChooseItem_Click()
    {
        SoundManager.PlaySFX(SoundManager.Load("Button click"));
        if (_GameControl.isCanPush)
        {
            PanelChooseItem.SetActive(true);
        }
    }
    public void PanelChooseItem_Exit()
    {
        SoundManager.PlaySFX(SoundManager.Load("Button click"));
        PanelChooseItem.SetActive(false);
        this.PostEvent(EventID.OnPlayerClickXPnWeapon);
    }
    public void btnOffHoldHand_Active()
    {
        SoundManager.PlaySFX(SoundManager.Load("Button click"));
        tweenbtnOffHoldHand.enabled = true;
        tweenbtnOffHoldHand.PlayForward();
    }
    public void btnOffHoldhand_off_click()
    {
        SoundManager.PlaySFX(SoundManager.Load("Button click"));
        _GameControl.OffHoldHand();
        tweenbtnOffHoldHand.PlayReverse();
    }
    public void btnPower_Click()
    {
        SoundManager.PlaySFX(SoundManager.Load("Button click"));
        if (_GameControl.isCanPush)
        {
            PanelPower.SetActive(true);
        }
    }
    public void btnPowerOff_Click()
    {
        SoundManager.PlaySFX(SoundManager.Load("Button click"));
        PanelPower.SetActive(false);
    }
    public void PanelClothes_Click()
    {
        SoundManager.PlaySFX(SoundManager.Load("Button click"));
        if (_GameControl.isCanPush)
        {
            PanelClothes.SetActive(true);
        }
    }
    public void PanelClothes_off_Click()
    {
        SoundManager.PlaySFX(SoundManager.Load("Button click"));
        PanelClothes.SetActive(false);
    }
    public void CameraZoom_Click()
    {
        SoundManager.PlaySFX(SoundManager.Load("Button click"));
        // Zoom cannot be toggled once a push has started this round.
        if (!pressed)
        {
            isZoom = !isZoom;
            DragCameraControl _DragControl = UICameraControl.GetComponent<DragCameraControl>();
            // Every ProCamera2DTriggerZoom in the scene is switched off while zoomed and switched
            // back on when zoom ends.
            var TriggerZoom = FindObjectsOfType<ProCamera2DTriggerZoom>();
            if (isZoom)
            {
                UIZoom.sprite = UISpriteZoomOut;
                UICameraControl.SetActive(true);
                _ProCam.RemoveAllCameraTargets();
                _ProCam.AddCameraTarget(_DragControl.Target.transform, 1, 1, 0);
                _ProCam.UpdateScreenSize(35, 0, EaseType.Linear);
                foreach (var item in TriggerZoom)
                {
                    item.enabled = false;
                }
            }
            else
            {
                UIZoom.sprite = UiSpriteZoomIn;
                _ProCam.UpdateScreenSize(20, 0, EaseType.Linear);
                _ProCam.RemoveAllCameraTargets();
                _ProCam.AddCameraTarget(_GameControl._PlayerController.transform, 1, 1, 0);
                // The drag target goes back to its start point, so the next zoom begins from the
                // same view.
                _DragControl.Target.transform.position = _DragControl.StartTarget;
                UICameraControl.SetActive(false);
                foreach (var item in TriggerZoom)
                {
                    item.enabled = true;
                }
            }
        }
    }
    public void RestartPanel_Click()
    {
        SoundManager.PlaySFX(SoundManager.Load("Button click"));
        RestartPanel.SetActive(true);
    }
    public void CountinPanel_Active(bool isactive)
    {
        CountinPanel.SetActive(isactive);
    }

    IEnumerator DelayCamera()
    {
        yield return new WaitForSeconds(0.02f);
    }
    public void resetData()
    {
        Singleton<StorageLocal>.Instance.SetonStart();
        _GameControl.setonStart();
        _GameControl._MapController.setonStart();
    }
    /// <summary>
    /// Launches without touch input. The force comes from the Xforce parameter, which hides the
    /// field of the same name. ispressed is set and cleared within this call, so Update never runs
    /// the bar for it.
    /// </summary>
    public void Simulator_Action_Click(float Yforce, float Xforce, float Distance)
    {
        ispressed = true;
        float force = 0;
        force = Xforce;
        if (CanPress)
        {
            _GameControl.btnStartClick(force, Yforce, Distance);
            CanPress = false;
        }
        setupTweenShop(false);
        setupTweenbtn(true);
        ispressed = false;
    }
    public void MenuPanel_Click()
    {
        SoundManager.PlaySFX(SoundManager.Load("Button click"));
        setOffBGAllMenu();
        SetOffOutlinebtnAllMenu();
        BtnMenuBg.GetComponent<Outline>().enabled = true;
        BGMenuPanel.SetActive(true);
        UIImgOffMenupn.SetActive(true);
    }
    public void BloodPanel_Click()
    {
        SoundManager.PlaySFX(SoundManager.Load("Button click"));
        setOffBGAllMenu();
        SetOffOutlinebtnAllMenu();
        BtnBloodBg.GetComponent<Outline>().enabled = true;
        BGBloodPanel.SetActive(true);
        // The blood tab hides UIImgOffMenupn, while the menu and sound tabs show it.
        UIImgOffMenupn.SetActive(false);

    }
    public void SoundPanel_Click()
    {
        SoundManager.PlaySFX(SoundManager.Load("Button click"));
        setOffBGAllMenu();
        SetOffOutlinebtnAllMenu();
        BtnSoundBg.GetComponent<Outline>().enabled = true;
        BGSoundPanel.SetActive(true);
        UIImgOffMenupn.SetActive(true);
    }
    public void CheckSizeScreen()
    {
        // Width over height: 1920x1080 gives 1.78 and hides the pad panels, while 2048x1536 gives
        // 1.33 and shows them. Only ratios strictly between 1.65 and 1.80 hide them.
        float AspectRatio = Screen.width * 1f / Screen.height;
        if (1.65f < AspectRatio && AspectRatio < 1.80f)
        {
            PnIpadTop.SetActive(false);
            PnIpadBot.SetActive(false);
        }
        else
        {
            PnIpadTop.SetActive(true);
            PnIpadBot.SetActive(true);
        }
        
    }
}
