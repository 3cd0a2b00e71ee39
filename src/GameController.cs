/*
 * Runs one round of play: Start finds the player, camera and sibling controllers, UI buttons
 * become launch, rotation and force-upgrade calls on the current player, and each restart rebuilds
 * the player and the level. A restart destroys the current player's root object, asks
 * PlayerManager for a new one and reassigns every cached player reference, so nothing may touch
 * _PlayerController between the destroy and the reassignment. An OnPlayerHit event resets a
 * countdown that Update advances, and when it runs out the continue panel is shown once. Restarts
 * and wins add to CountReStart, and reaching 3 shows an ad.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Events;
using UnityEngine.UI;
using Com.LuisPedroFonseca.ProCamera2D;
using Assets.Scripts.Singleton;

public class GameController : MonoBehaviour
{
    /// <summary>
    /// Public, but Start and every SetupStart overwrite these from the live player, so values set
    /// in the Inspector do not survive.
    /// </summary>
    public PlayerMoverMent _Player;
    public PlayerController _PlayerController;
    public LevelController _PlayerLevelCtr;
    /// <summary>
    /// Cached from this same GameObject in Start.
    /// </summary>
    private UIGameController _UIGameControll;
    [HideInInspector]
    public MapController _MapController;
    private PlayerManager _PlayerManager;
    private ChooseJump[] _ListChooseJump;
    private killermode _KillerMode;

    public GameObject Arrow;

    public bool CanChangeJumpType = true;

    public bool CanPushtoJump;//bool kiểm tra click push
    /// <summary>
    /// Held-button flags: while one is set, Update calls the matching rotation on the player every
    /// frame.
    /// </summary>
    public bool isRotatLeft;
    public bool isRotateRight;
    public bool CanoffHold;
    public ProCamera2D _ProCam;
    public Transform _CamPos;
    /// <summary>
    /// Update copies this onto the arrow every frame, so it alone decides the arrow's visibility.
    /// </summary>
    public bool isactiveArrowed;
    /// <summary>
    /// True until the player launches; it also gates opening the pause menu. SetupStart sets it
    /// back to true.
    /// </summary>
    public bool isCanPush;
    /// <summary>
    /// Countdown length in seconds, and the time elapsed so far, read by Update.
    /// </summary>
    public float timeCaculatorBeforeReStart = 3;
    public float countimetimeCaculatorBeforeReStart;
    /// <summary>
    /// isCanRestart turns true when the countdown ends; isCaculated makes the continue panel open
    /// only once per countdown.
    /// </summary>
    public bool isCanRestart;
    public bool isStartRestart;
    private bool isCaculated;
    private bool isPause;
    /// <summary>
    /// Counts restarts and wins; starting from 1, two counted presses reach 3, show an ad and reset
    /// it to 1.
    /// </summary>
    public int CountReStart = 1;
    // Start is called before the first frame update

    public GameObject SimulatorCanvas;
    /// <summary>
    /// Chooses between the simulator canvas and the normal start button, and whether SimulatorScr
    /// is reset.
    /// </summary>
    public bool isSimulator;
    void Start()
    {
        isCaculated = false;
        isCanRestart = false;
        isStartRestart = false;
        isCanPush = true;
        isPause = false;
        // The camera and player are found by the MainCamera and Player tags; the controller and
        // level components are found among the mover's children.
        _ProCam = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<ProCamera2D>();
        Arrow.SetActive(false);
        _Player = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerMoverMent>();
        _PlayerController = _Player.GetComponentInChildren<PlayerController>();
        _PlayerLevelCtr = _Player.GetComponentInChildren<LevelController>();
        _UIGameControll = GetComponent<UIGameController>();
        _PlayerManager = GetComponent<PlayerManager>();
        _ListChooseJump = GameObject.FindObjectsOfType<ChooseJump>();
        _MapController = GetComponent<MapController>();
        _KillerMode = GetComponent<killermode>();
        // Every OnPlayerHit resets the restart countdown; the lambda ignores the event's
        // parameter.
        this.RegisterListener(EventID.OnPlayerHit, (param) => CaculatorRestart());
    }

    /// <summary>
    /// Marks the continue panel's Coutin as completed, and does nothing when the panel reference is
    /// null.
    /// </summary>
    void _isCompleted()
    {
        if (_UIGameControll.CountinPanel != null)
            _UIGameControll.CountinPanel.GetComponent<Coutin>().isCompleted = true;
    }

    /// <summary>
    /// Multiplies the controller's current luc rather than setting it: luc 10 with xforce 1.5
    /// becomes 15, and a second call on the same controller gives 22.5.
    /// </summary>
    public void btnStartClick(float xforce)
    {
        _PlayerController.luc = _PlayerController.luc * xforce + 0;

        CanPushtoJump = true;//bat dau di chuyển
        _Player.isrun = true;
        // Clearing isCanPush also blocks the pause menu until SetupStart runs.
        isCanPush = false;
    }
    /// <summary>
    /// Simulator launch: hands the controller explicit x and y forces and a distance, and flags the
    /// run as a simulator run, instead of scaling luc.
    /// </summary>
    public void btnStartClick(float xforce, float yforce, float distance)
    {
        _PlayerController.xforce = xforce;
        _PlayerController.yforce = yforce;
        _PlayerController.DistanceSimulator = distance;
        _PlayerController.isSimulator = true;
        CanPushtoJump = true;//bat dau di chuyển
        _Player.isrun = true;
        isCanPush = false;
    }
    /// <summary>
    /// Order matters here: the camera targets are cleared and the old player destroyed before a new
    /// one is fetched, and the cached references are only rewired after that.
    /// </summary>
    public void SetupStart()
    {
        // Undoes any pause, so the new round runs at normal speed.
        Time.timeScale = 1;
        countimetimeCaculatorBeforeReStart = 0;
        isCanRestart = false;
        isStartRestart = false;
        isCaculated = false;
        isactiveArrowed = false;
        isPause = false;
        _UIGameControll.PanelWin.SetActive(false);
        _ProCam.RemoveAllCameraTargets();
        // Destroys the whole player root (the controller's parent). Unity destroys objects at the
        // end of the frame, and the old references stay stale until they are reassigned below.
        Destroy(_PlayerController.gameObject.transform.parent.gameObject);

        GameObject _playerGo = _PlayerManager.GetNewPlayer();


        // The camera is snapped to _CamPos before the new player is added as its target and Reset
        // is called.
        _ProCam.transform.position = _CamPos.position;
        _ProCam.AddCameraTarget(_playerGo.transform, 1, 1);
        _ProCam.Reset();

        // Shifts the camera 10 units along x from its target.
        _ProCam.OverallOffset = new Vector2(10, 0);


        // The mover is searched for upward from the returned object and the controller and level
        // downward, so the new object must sit on or below the PlayerMoverMent.
        _Player = _playerGo.GetComponentInParent<PlayerMoverMent>();

        _PlayerController = _playerGo.GetComponentInChildren<PlayerController>();
        _PlayerLevelCtr = _playerGo.GetComponentInChildren<LevelController>();
        _ProCam.enabled = true;
        _PlayerController.SetonStart();
        // Tells listeners to reset for the new round.
        this.PostEvent(EventID.OnResetRopladder);

        _UIGameControll.setonStart();
        // In killer mode the current map is kept while lives remain, and each restart spends one.
        // At zero the map is reset and the lives are refilled. Example: numHealth 1, restart, map
        // kept, numHealth 0; next restart, map reset and setnumHealth called.
        if (!StorageLocal.Instance.iskillerMode)
        {
            _MapController.setonStart();
        }
        else
        {
            if (_KillerMode.numHealth > 0)
            {
                _KillerMode.numHealth -= 1;
            }
            else
            {
                _MapController.setonStart();
                _KillerMode.setnumHealth();
            }

            _KillerMode.setonStart();
        }
        // Lets the player launch again and open the pause menu.
        isCanPush = true;
        if (isSimulator)
        {
            GetComponent<SimulatorScr>().SetonStart();

        }
    }
    /// <summary>
    /// Full restart used by ReStartScene and LoadNextLevel. It rewinds the arrow animation, counts
    /// the restart, runs SetupStart, then switches the input UI between the simulator canvas and
    /// the start button, push image and touch script. The ad check against 3 happens only in
    /// btnReStart_Click and ActivePanelWin.
    /// </summary>
    public void setonStart()
    {
        Arrow.GetComponent<Animator>().enabled = true;
        // Rebind returns the Animator to its default state, so the arrow animation starts over.
        Arrow.GetComponent<Animator>().Rebind();
        CountReStart += 1;
        SetupStart();
        if(isSimulator)
        {
            SimulatorCanvas.SetActive(true);
            _UIGameControll.btnStart.SetActive(false);
            _UIGameControll._ImagePush.enabled=false;
             _UIGameControll._Touch.enabled=false;
        }
        else
        {
            SimulatorCanvas.SetActive(false);
            _UIGameControll.btnStart.SetActive(true);
            _UIGameControll._ImagePush.enabled=true;
            _UIGameControll._Touch.enabled=true;
        }
    }

    /// <summary>
    /// In the scene named Tutorial the reset goes to UITutorialManager and the ad counter is not
    /// touched. Elsewhere each press counts toward an ad. SetupStart runs in both cases.
    /// </summary>
    public void btnReStart_Click()
    {
        string scenename = SceneManager.GetActiveScene().name;
        // Nếu tutorial
        if (scenename == "Tutorial")
        {
            UITutorialManager uITutorial = GetComponent<UITutorialManager>();
            uITutorial.SetonStart();
        }
        else
        {
            CountReStart += 1;
            if (CountReStart >= 3)
            {
                TimeControlAds.instance.ShowAds();
                CountReStart = 1;

            }
        }
        SetupStart();
    }

    /// <summary>
    /// Leaves CountReStart alone, because the win was already counted in ActivePanelWin.
    /// </summary>
    public void btnReStart_ClickWin()
    {
        SetupStart();
    }
    void OnPlayerCompleted(bool param)
    {

    }

    // Update is called once per frame
    void Update()
    {

        // Each click-down clears the opposite flag, so the held buttons rotate the player one way
        // at a time.
        if (isRotatLeft)
        {
            _PlayerController.RotationLeft();
        }
        if (isRotateRight)
        {
            _PlayerController.RotationRight();
        }
        // Restart countdown. While isCanRestart is false, the panel stays hidden and the elapsed
        // time grows until it reaches timeCaculatorBeforeReStart (3 s by default, about 180 frames
        // at 60 fps). Then isCanRestart turns true, and on the next frame the panel opens once.
        // Scaled deltaTime is used, so the countdown stops while paused at timeScale 0.
        if (isStartRestart)
        {
            if (!isCanRestart)
            {
                // Cleared on every countdown frame, so a new countdown opens the panel again.
                isCaculated = false;
                _UIGameControll.CountinPanel_Active(false);
                if (countimetimeCaculatorBeforeReStart < timeCaculatorBeforeReStart)
                {
                    countimetimeCaculatorBeforeReStart += Time.deltaTime;
                }
                else
                {
                    isCanRestart = true;
                }

            }
            else if (!isCaculated)
            {

                // Slow motion is ended before the continue panel appears.
                if (_PlayerController.isslowmoting)
                {
                    _PlayerController.isSlowmotion = false;

                }
                _UIGameControll.CountinPanel_Active(true);

                isCaculated = true;
            }
        }
        // The arrow follows the player's position every frame, and any SetActive made elsewhere is
        // overridden here.
        ActiveArrow(_PlayerController.gameObject.transform.position);
        Arrow.SetActive(isactiveArrowed);
    }
    /// <summary>
    /// A direction is set only while the player allows rotation control.
    /// </summary>
    public void PlayerRotationLeft_ClickDown()
    {
        if (_PlayerController.CanControlRotate)
        {
            isRotatLeft = true && _PlayerController.CanControlRotate;
            isRotateRight = false && _PlayerController.CanControlRotate;
        }
    }
    /// <summary>
    /// Releasing the button clears both the local flag and the controller's isRotate.
    /// </summary>
    public void PlayerRotateLeft_clickUp()
    {
        if (_PlayerController.CanControlRotate)
        {
            _PlayerController.isRotate = false;
            isRotatLeft = false && _PlayerController.CanControlRotate;
        }
    }
    public void PlayerRotationRight_clickDown()
    {
        if (_PlayerController.CanControlRotate)
        {
            isRotateRight = true && _PlayerController.CanControlRotate;
            isRotatLeft = false && _PlayerController.CanControlRotate;
        }
    }
    public void PlayerRotationRight_clickUp()
    {
        if (_PlayerController.CanControlRotate)
        {
            _PlayerController.isRotate = false;
            isRotateRight = false && _PlayerController.CanControlRotate;
        }
    }
    /// <summary>
    /// Only moves the arrow; Update handles its visibility.
    /// </summary>
    public void ActiveArrow(Vector2 PlayerPositon)
    {
        Arrow.transform.position = PlayerPositon;
    }
    public void OffArrow()
    {
        isactiveArrowed = false;
    }
    public void ActivePanelRestart()
    {

    }
    /// <summary>
    /// Counts the win toward an ad the same way btnReStart_Click does, then opens the win panel.
    /// </summary>
    public void ActivePanelWin()
    {
        CountReStart += 1;
        print(CountReStart);
        if (CountReStart >= 3)
        {
            TimeControlAds.instance.ShowAds();
            CountReStart = 1;

        }
        _UIGameControll.ActivePanelWin();
    }

    public void ReStartScene()
    {
        setonStart();
    }
    public void OffHoldHand()
    {
        _PlayerController.OffHandHold();
    }
    public void OnHoldHand()
    {
        _UIGameControll.btnOffHoldHand_Active();
    }
    /// <summary>
    /// setonStart runs first, and in killer mode it may already spend a life or reset the map.
    /// After the map advances, the lives are refilled, so the new level starts with a full count.
    /// </summary>
    public void LoadNextLevel()
    {
        setonStart();
        _MapController.LoadNextLevel();
        if (StorageLocal.Instance.iskillerMode)
        {
            _KillerMode.setnumHealth();
            _KillerMode.setonStart();
        }
    }
    /// <summary>
    /// These upgrade buttons forward to the current player's components, so they act on whichever
    /// player SetupStart last created.
    /// </summary>
    public void PlayerUpdateLevelForceAdd()
    {
        _PlayerLevelCtr.PlayerForceUpdateAdd();
    }
    public void PlayerUpdateLevelForceSub()
    {
        _PlayerLevelCtr.PlayerForceUpdateSub();
    }
    public void PlayerUpdateRotateForceAdd()
    {
        _PlayerController.PlayerUpdateRotateForceAdd();
    }
    public void PlayerUpdateRotateForceSub()
    {
        _PlayerController.PlayerUpdateRotateSub();
    }
    /// <summary>
    /// Called on each OnPlayerHit: ends slow motion and restarts the countdown from zero. Update
    /// advances it only while isStartRestart is set.
    /// </summary>
    public void CaculatorRestart()
    {
        _PlayerController.isSlowmotion = false;
        isCanRestart = false;
        countimetimeCaculatorBeforeReStart = 0;
    }

    /// <summary>
    /// The pause menu opens only before launch, and then freezes time.
    /// </summary>
    public void setActivePanelMenu_Click()
    {
        SoundManager.PlaySFX(SoundManager.Load("Button click"));
        if (isCanPush)
        {
            isPause = true;
            _UIGameControll.PanelMenu.SetActive(true);
            controltimeScale();
        }

    }
    public void setContinuePanelMenu_Click()
    {
        SoundManager.PlaySFX(SoundManager.Load("Button click"));
        isPause = false;
        controltimeScale();
        _UIGameControll.PanelMenu.SetActive(false);
    }
    /// <summary>
    /// Maps isPause to timeScale 0 or 1; SetupStart also forces 1.
    /// </summary>
    public void controltimeScale()
    {
        if (isPause)
        {
            Time.timeScale = 0;
        }
        else
        {
            Time.timeScale = 1;
        }
    }
    public void LoadStartScene_Click()
    {
        SoundManager.PlaySFX(SoundManager.Load("Button click"));
        SceneManager.LoadScene("StartScene");
    }

}
