/*
 * Drives a ragdoll-style player built from many Rigidbody2D bodies joined by hinge and fixed
 * joints. It switches between animator-driven running and physics-driven flight, launches the jump
 * from a touch aim point, swings the body while the hands grip, and shapes the pose by rewriting
 * joint angle limits every frame. Trigger handlers mostly set shared flags (isSlowmotion,
 * isslowmoting, CanInputMouse, isjump, isGrounded), and FixedUpdate acts on them at the next
 * physics step. Slow motion works as a small state machine: a request sets isSlowmotion,
 * setSlowmotion drops Time.timeScale and zooms the camera, and clearing isSlowmotion ramps the
 * scale back to 1. Start, or SetonStart for a new round, must run before the physics handlers,
 * since those read the cached controllers, the chosen pose and item, and the slow-motion settings.
 */
using Assets.Scripts.Singleton;
using Com.LuisPedroFonseca.ProCamera2D;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
public class PlayerController : MonoBehaviour
{
#region Enum

    /// <summary>
    /// Values 1 to 11 pick a pair of entries in _ListItems in ChangeItemState: value n turns on
    /// indices 2n-2 and 2n-1, so knife (6) shows items 10 and 11, while None (0) shows no item.
    /// </summary>
    public enum ItemState
    {
        None = 0,
        BoxingGloves = 1,
        baseball = 2,
        batons = 3,
        axe = 4,
        axe2 = 5,
        knife = 6,
        axe3 = 7,
        knife2 = 8,
        knife3 = 9,
        shortgun = 10,
        sword = 11
    }
    /// <summary>
    /// Each value has a limit table that ChangeJumpState applies to _ListHingeJoin every frame; a
    /// value outside the enum reaches the default case and leaves the current limits as they are.
    /// </summary>
    public enum JumpState
    {
        None = 0,
        Stretch = 1,
        Frontflip = 2,
        Star = 3,
        BreakDance = 4,
        Butterfly = 5,
        Butterfly2 = 6,
        Backflip = 7,
        Superman = 8,
        Ninja = 9,
        Wounded = 10,
        Rock = 11,
        Twerk = 12,
        breaker = 13,
        hold = 14
    }
    #endregion

    /// <summary>
    /// The pose and item for the round; SetonStart reloads both from StorageLocal.
    /// </summary>
    public ItemState CurrentStateItems;
    public JumpState CurrentStateJump;
    public GameObject BufferHitPref;
    public GameObject PointWarning;
    public GameObject GroundHitPref;
    public GameObject HandRight;
    public GameObject HandLeft;

    public PlayerMoverMent _PlayerMove;
    private GameController _GameControll;
    private Animator _Anim;
    public TouchScreen _Touch;

    /// <summary>
    /// Body-part transforms read by fixed index: 8 in ConfigHand, and 12 and 13 as the points where
    /// the step effects spawn.
    /// </summary>
    public Transform[] _ListComponentPlayer;
    /// <summary>
    /// Matched by index with the limit tables: NormalState gives joint i the pair at table
    /// positions 2i and 2i+1.
    /// </summary>
    public HingeJoint2D[] _ListHingeJoin;
    /// <summary>
    /// Hinges of the item objects; Start fills _ListRigiItems with their Rigidbody2D so the
    /// rotation lock can reach them.
    /// </summary>
    public HingeJoint2D[] _ListItems;
    public List<Rigidbody2D> _ListRigiItems;

    public FixedJoint2D[] _FixJoin2D;
    /// <summary>
    /// Addressed by fixed index: 1 gets its own gravity, 2 takes the swing force and the rotation
    /// lock, 4 and 6 take free-flight torque, and 8 takes the launch force.
    /// </summary>
    public Rigidbody2D[] _listRigi;
    public CollisionControler[] _CollisionCtrl;
    /// <summary>
    /// Set in Start from this object's own Rigidbody2D. It is the root body whose gravity is raised
    /// to RigiGra at launch and on gripping.
    /// </summary>
    [HideInInspector]
    public Rigidbody2D _RigiPlayer;

    /// <summary>
    /// Pose in use when the hands grip; OffHandHold restores it once both grips are released.
    /// </summary>
    private JumpState SaveJumpWhenHold;

    private RotateLevelPlayer _RotateLVPlayer;
    private LevelController _LevelControler;
    private PlayerClothesCtrl _PlayerClothesCtr;
    private PlayerAnimatorCtrl _PlayerAnimCtrl;
    private PlayerItemsController _PlayerItemController;

    /// <summary>
    /// Set only after a launch, while a Platform, Place or box trigger is touched;
    /// CheckClickJumpWhenJumped requires it.
    /// </summary>
    private bool isGrounded;
    /// <summary>
    /// isSlowmotion is the request and isslowmoting says the time scale is currently altered.
    /// setSlowmotion reads both together to choose between slowing down and ramping back.
    /// </summary>
    public bool isslowmoting;
    private bool Slowmotioned;
    [HideInInspector]
    public bool iswined;
    public bool isjump;

    /// <summary>
    /// Multiplies both launch components in PlayersetupJump.
    /// </summary>
    public float luc;
    public bool CanControlRotate;
    public bool CanInputMouse;
    public bool isFly;
    public bool isjumped;
    public bool isChooseDirec;
    public bool isSlowmotion;
    public bool isChangeColor;
    public bool isSwinging;
    public bool xepJump;
    /// <summary>
    /// When set, touch input is replaced: FixedUpdate requests the jump by itself once the player
    /// is more than 11 units to the right of DistanceSimulator.
    /// </summary>
    [HideInInspector]
    public bool isSimulator;
    [HideInInspector]
    public float DistanceSimulator;
    public bool isZoomping;
    /// <summary>
    /// Pass counters of AddForceGradually and ConfigHand; only those coroutines increase them.
    /// </summary>
    int numCoundAdd;
    int numCountConfig;
    private bool isLockConfig;
    private bool slowedWithEnemy;
    public float countimeRotate;
    public float xforce = 1f;
    public float yforce = 1f;
    /// <summary>
    /// Launch inputs. FixedUpdate overwrites both from the touch aim point, and setonChangePlayer
    /// adds offsets to them.
    /// </summary>
    public float LevelUptoForceX = 10f;
    public float LevelUptoForceY = 5f;
    [HideInInspector]
    public float speedRotate = 10f;
    /// <summary>
    /// Size of the sideways push while swinging, scaled by Time.deltaTime and by the growing
    /// tempspeedRotate.
    /// </summary>
    public float swingForce = 20000f;
    public float DameForce = 20f;
    private bool isPostEventSlowmotion;

    #region limit state HingeJoin2d HighPlayer
    /// <summary>
    /// Each limit table holds min and max angle pairs for consecutive joints of _ListHingeJoin, so
    /// 28 values describe 14 joints. A table needs at least twice as many values as there are
    /// joints, or NormalState reads past its end.
    /// </summary>
    float[] _normalState = { -50f, 50f, 0f, 0f, -2.5f, 2.5f, -160.5f, -148.5f,
                                -30f, -35f, -160.5f, -148.5f, -30f, -35f, -2.5f, 2.5f, -30f, 5f, 10f, 20f, 30f, 20f, -30f, 5f, 12f, 25.5f, 30f, 20f};

    float[] _breaker = { -360f, 360f, -2.5f, 2.5f, -2.5f, 2.5f, -180f, 70f, -120f, 0f, -180f, 70f, -120f, 0f,
                                -2.5f, 2.5f, -100f, 0f, 0f, 120f, 2f, 10f, -100f, 0f, 0f, 120f, 2f, 10f};

    /// <summary>
    /// Same values as _normalState, so None and Stretch give identical joint limits.
    /// </summary>
    float[] _blockStateJumpStretch = { -50f, 50f, 0f, 0f, -2.5f, 2.5f, -160.5f, -148.5f,
                                -30f, -35f, -160.5f, -148.5f, -30f, -35f, -2.5f, 2.5f, -30f, 5f, 10f, 20f, 30f, 20f, -30f, 5f, 12f, 25.5f, 30f, 20f};

    float[] _blockStateJumpFronflip = { 90f, 120f, 0f, 0f, -30f, -35f, -60f, -50f, -120f, -100f,
                                    -60f,-50f,-120f,-100f,-2.5f,
                                    2.5f,-130f,-120f,130f,150f,2f,10f,-130f,-120f,130f,150f,2f,10f};

    float[] _blockStateJumpStar = { 40f, 50f, -2.5f, 2.5f, -2.5f, 2.5f, 70f, 60f, -30f, -32.5f,-80f,-75f
                                     ,-40f,-50f,-2.5f,2.5f,-50f,-30f,10f,30f,25f,30f,30f,50,5f,15f,25f,30f};

    float[] _blockStateJumpBreakDane = { 30f, 50f, -5f, 5f, -20f, 0f, 70f, 75f, -55f, -65f,
                                        70f, 75f,-50f,-60f, -20f, -15f,
                                     -95f, -110f, 25f, 35f, 5f, 30f, -85f, -95f, 30f, 40f, 5f, 35f};

    float[] _blockStateJumpButterfly = { 50f, 60f, -20f, 22.5f, 25f, 30f, 40f, 60f, -20f, -30f,
                                     40f, 60f, -25f, -35f,-2.5f,2.5f,
                                     10f, 15f, 35f, 60f, 30f, 2f, 12f, 17f, 30f, 65, 30f, 2f};

    float[] _blockStateJumpButterfly2 = { 60f, 50f, -20f, -22.5f, -10f, 10f, 10f, 20f, -20f, -40f,
                                     10f, 20f, -25f, -35f,-2.5f,2.5f,
                                     -5f, -10f, 90f, 120f, 70f, 5f,0f,5f,85f,125f, 75, 5f};

    float[] _blockStateJumpBackflip = { 60f, 80f, -20f, -22.5f, -15f, -10f, 70f, 75f,
                                     -20f, -25f, 65f, 70f,-20f,-30f,-2.5f,2.5f,15f,
                                     25f, 120f, 125f, 70f, 5f, 15f, 25f, 125f, 130f, 75, 5f};

    float[] _blockStateJumpSuperman = { -10f, 10f, -5f, 5f, -5f, 5f, 20f, 25f, -100f, -120f,
                                     -160f, -130f,-30f,0f,10f,15f,10.5f,-10f,
                                     20f, 25f, 5f, 50f, -5f, 5f, -2.5f, 2.5f, 5f, 50f};

    float[] _blockStateJumpNinja = { -2.5f, 2.5f, -5f, 5f, 20f, 20f, 45f, 55f, -100f, -120f,
                                     -45f, -55f, -100f, -120f,-30f,-25f,-70f,-50f,
                                     -2.5f, 2.5f, 5f, 50f, -20f, -25f, 145f, 160f, 5f, 50f};

    float[] _blockStateJumpWounded = { 0f, 0f, -25f, 25f, -5f, -10f, -2.5f, 2.5f, -90f, -95f,
                                     -30f, -35f, -50f, -60f,-30f,-25f,-5f,-20f,
                                     50f, 60f, 30f, 0f, -75f, -95f, 30f, 40f, 30f, 40f};

    float[] _blockStateHold = { -40f, 0f, 0f, 0f, -30f, -50f, 140f, -150f, -40f, -60, 140f, -150f,
                                     -40f, -60f, -5f, 0f,
                                     -90f, -50f, 60f, 90f, 30f, 40f, -90f, -50f, 60f, 90f, 30f, 40f};
    float[] _blockStateJumpRock = { 5f, 5f, -2.5f, 2.5f, -30f, -10f, 30f, 35f, -90f, -120f, -50f,
                                     -55f, -40f, -60f,-20f,-15,-60f
                                     ,-40f,150f,155f, 5f, 30f, -60f, -40f, 155f, 160f, 5f, 30f};

    float[] _blockStateJumpTwerk  ={10f,10f,-2.5f,2.5f,0f,0f,10f,15f,-70f,-70f,-20f,-25f,-40f,-20f,15,20f,-85f,-90f,
        110f,115f,5f,30f,-80f,-95f,110f,115f,5f,30f};

    #endregion
    /// <summary>
    /// RigiGra is the gravity scale given to the root body at launch and while gripping.
    /// CoundAllLuc is the pass count of AddForceGradually, and countConfid is that of ConfigHand.
    /// </summary>
    float RigiGra = 5;
    int CoundAllLuc = 10;
    int countConfid = 1;
    float speedConfigHand = 100f;
    float timeRotate = 0.75f;
    /// <summary>
    /// Swing multiplier. RotationLeft and RotationRight grow it up to MAXROTATE, Update lets it
    /// fall back toward 1 while no rotation is flagged, and OffHandHold resets it to 1.
    /// </summary>
    public float tempspeedRotate = -1f;
    /// <summary>
    /// Cap on tempspeedRotate. RotationLeft lowers it to 30, and from then on the lower cap holds
    /// for both directions.
    /// </summary>
    float MAXROTATE = 50;
    /// <summary>
    /// Gives every body a fixed rotational inertia of 0.25 instead of the value derived from its
    /// collider, so all limbs turn alike. Start, SetonStart and each landing repeat it.
    /// </summary>
    private void FixInertiaPlayer()
    {
        foreach (Rigidbody2D t in _listRigi)
        {
            t.inertia = .25f;
        }
    }

    // Use this for initialization
    void Start()
    {
        // Bodies are prepared before anything reads them: inertia first, then the gravity of body
        // 1, then the flags the trigger handlers test.
        FixInertiaPlayer();
        setMultiComponentRigi();

        isjumped = false;
        CanControlRotate = false;

        isSlowmotion = false;
        Slowmotioned = false;

        isLockConfig = false;
        iswined = false;


        _Touch = FindObjectOfType<TouchScreen>();
        // The warning marker starts red, 7.5 units below the player; SetonStart later shows it
        // green at the same offset.
        PointWarning.GetComponent<SpriteRenderer>().color = Color.red;
        PointWarning.transform.position = new Vector3(transform.position.x, transform.position.y - 7.5f, 0f);
        PointWarning.SetActive(true);
        _RigiPlayer = GetComponent<Rigidbody2D>();
        _RotateLVPlayer = GetComponent<RotateLevelPlayer>();
        _Anim = GetComponent<Animator>();
        _GameControll = FindObjectOfType<GameController>();
        _PlayerAnimCtrl = GetComponent<PlayerAnimatorCtrl>();
        // Gravity stays off for every limb until PlayersetupJump turns it on, so the body does not
        // fall apart while the animator drives it.
        setGravity(0f);

        // xepJump starts the player already as a ragdoll, with the animator off and all joints on.
        // Otherwise the animator moves the body and the joints stay off.
        if (xepJump)
        {
            _Anim.enabled = false;
            connectHingeJoin(true);
        }
        else
        {
            _Anim.enabled = true;
            connectHingeJoin(false);
        }

        // setIsRigiConstrain works only on the bodies collected here.
        foreach (HingeJoint2D t in _ListItems)
        {
            _ListRigiItems.Add(t.gameObject.GetComponent<Rigidbody2D>());
        }

        // activeSlowmotionStart
        if (StorageLocal.Instance.GetisActiveSlowmotionOnStart() == 0)
        {
            // A stored 0 turns the setting off and any other value turns it on; the kill setting
            // below follows the same rule.
            isActiveSlowmotionOnStart = false;
        }
        else
        {
            isActiveSlowmotionOnStart = true;
        }

        // activeSlowmotionkill
        if (StorageLocal.Instance.getSlowmotionOnKill() == 0)
        {
            isActiveSlowmotionOnKill = false;
        }
        else
        {
            isActiveSlowmotionOnKill = true;
        }
        // Events can change both settings later. OnDestroy removes both listeners, so each
        // registration is undone when the object is destroyed.
        EventDispatcherExtension.RegisterListener(this, EventID.OnSlowmotionOnStart, OnPostEvenSlowmotionOnStart);
        EventDispatcherExtension.RegisterListener(this, EventID.OnSlowmotionOnKill, OnPostEvenSlowmotionOnKill);
        _LevelControler = GetComponent<LevelController>();
        _RotateLVPlayer = GetComponent<RotateLevelPlayer>();
        // Both helpers are fetched again and reset here, the same way SetonStart does it.
        _RotateLVPlayer.setonStart();
        _LevelControler.setonStart();
        _PlayerClothesCtr = GetComponent<PlayerClothesCtrl>();
        _PlayerClothesCtr.SetCurrentSkinWhenResetorOutGame();
    }


    void OnPostEvenSlowmotionOnKill(object param)
    {
        // The event payload must be a boxed bool; any other type makes this cast throw.
        isActiveSlowmotionOnKill = (bool)param;
    }


    void OnPostEvenSlowmotionOnStart(object v)
    {
        isActiveSlowmotionOnStart = (bool)v;
    }
    void OnPostEventHit()
    {
    }

    /// <summary>
    /// Resets the player for a new round without running Start again: flags, gravity, pose and item
    /// return to their starting values, and both hands are released.
    /// </summary>
    public void SetonStart()
    {
        FixInertiaPlayer();
        isjumped = false;
        isSlowmotion = false;
        isslowmoting = false;
        Slowmotioned = false;
        isPostEventSlowmotion = false;
        setGravity(0f);
        // Once the pose is reloaded, ChangeJumpState applies its limit table on the next Update.
        CurrentStateJump = StorageLocal.Instance._JumpPlayerChoosed;
        CurrentStateItems = StorageLocal.Instance._ItemPlayeChoosed;

        ChangeItemState();


        PointWarning.GetComponent<SpriteRenderer>().color = Color.green;
        PointWarning.transform.position = new Vector3(transform.position.x, transform.position.y - 7.5f, 0f);
        PointWarning.SetActive(true);
        isChangeColor = false;

        HandLeft.GetComponent<HandController>().holded = false;
        HandRight.GetComponent<HandController>().holded = false;
        _RotateLVPlayer = GetComponent<RotateLevelPlayer>();
        _LevelControler = GetComponent<LevelController>();
        _RotateLVPlayer.setonStart();
        _LevelControler.setonStart();
        _PlayerClothesCtr = GetComponent<PlayerClothesCtrl>();
        _PlayerClothesCtr.SetCurrentSkinWhenResetorOutGame();
    }

    /// <summary>
    /// Sets one gravity scale on every body in _listRigi: PlayersetupJump passes 1, and Start and
    /// SetonStart pass 0.
    /// </summary>
    public void setGravity(float gra)
    {
        foreach (Rigidbody2D g in _listRigi)
        {
            g.gravityScale = gra;
        }
    }

    // PUBLIC
    public void setonChangePlayer(float DfXForce, float DfYforce, float dfSwingForce)
    {
        // Offsets accumulate, so two calls with DfXForce 2 on the default 10 give 14. FixedUpdate
        // overwrites both launch forces from the aim point, so the sums last only until the next
        // aim.
        LevelUptoForceX = LevelUptoForceX + DfXForce;
        LevelUptoForceY = LevelUptoForceY + DfYforce;
        swingForce = swingForce + dfSwingForce;
    }
    /// <summary>
    /// Turns every hinge and fixed joint on or off together. Null slots are skipped, so the arrays
    /// may hold empty entries.
    /// </summary>
    public void connectHingeJoin(bool issconnect)
    {
        foreach (HingeJoint2D hl in _ListHingeJoin)
        {
            if (hl != null)
            {
                hl.enabled = issconnect;
            }
        }
        foreach (HingeJoint2D hl in _ListItems)
        {
            if (hl != null)
            {
                hl.enabled = issconnect;
            }
        }

        foreach (FixedJoint2D fi in _FixJoin2D)
        {
            if (fi != null)
            {
                fi.enabled = issconnect;
            }
        }

    }

    /// <summary>
    /// Only one zoom runs at a time; it zooms by -5, waits, then zooms by +5. The wait uses scaled
    /// time, so a 0.5 s wait at a scale of 0.075 takes about 6.7 real seconds. Clearing
    /// isSlowmotion at the end is what lets setSlowmotion ramp time back up.
    /// </summary>
    public IEnumerator ZoomCamera(float time)
    {
        if (!isZoomping)
        {
            isZoomping = true;
            _GameControll._ProCam.Zoom(-5, 0.5f, EaseType.Linear);
            yield return new WaitForSeconds(time);
            isZoomping = false;
            isSlowmotion = false;
            _GameControll._ProCam.Zoom(5, 0.5f, EaseType.Linear);
        }
    }

    /// <summary>
    /// Runs each physics step. With a request pending and no slow motion yet, it drops the scale to
    /// 0.075 once and ties the fixed step to it (0.075 x 0.02 = 0.0015 s), so physics keeps about
    /// 50 steps per real second. When the request is gone, each step adds Time.deltaTime, which
    /// inside FixedUpdate equals the fixed step. The scale therefore grows by about 2% per step:
    /// from 0.075 it reaches 1 after roughly 130 steps, about 2.6 real seconds.
    /// </summary>
    public void setSlowmotion()
    {
        if (isSlowmotion && (!isslowmoting))
        {
            if (!isslowmoting)
            {
                isslowmoting = true;
                // A scale already below 1 is not cut again; the flag is still set.
                if (Time.timeScale >= 1f)
                {
                    Time.timeScale = 0.075f;
                    Time.fixedDeltaTime = Time.timeScale * 0.02f;

                    // The zoom lasts longer when a jump is pending.
                    if (isjump)
                    {
                        StartCoroutine(ZoomCamera(0.5f));
                    }
                    else
                    {
                        StartCoroutine(ZoomCamera(0.05f));
                    }
                }
            }
        }
        else
        if ((!isSlowmotion) && isslowmoting)
        {
            if (Time.timeScale < 1f)
            {
                Time.timeScale += Time.deltaTime;
                Time.fixedDeltaTime = Time.timeScale * 0.02f;
            }
            else
            {
                // Snaps timeScale to exactly 1 once the ramp passes it, and the fixed step back
                // to its normal 0.02 s.
                Time.timeScale = 1f;
                Time.fixedDeltaTime = Time.timeScale * 0.02f;
                isslowmoting = false;
            }
        }
    }
    /// <summary>
    /// Freezes or frees the rotation of body 2 and of every item body together.
    /// </summary>
    public void setIsRigiConstrain(bool islock)
    {
        if (islock)
        {
            _listRigi[2].constraints = RigidbodyConstraints2D.FreezeRotation;
            foreach (Rigidbody2D r in _ListRigiItems)
            {
                r.constraints = RigidbodyConstraints2D.FreezeRotation;
            }
        }
        else
        {
            _listRigi[2].constraints = RigidbodyConstraints2D.None;
            foreach (Rigidbody2D r in _ListRigiItems)
            {
                r.constraints = RigidbodyConstraints2D.None;
            }
        }
    }

    /// <summary>
    /// Slow motion is updated first, and a pending jump is performed before new input is read. A
    /// jump requested during this step therefore starts on a later step, once CanPushtoJump allows
    /// it.
    /// </summary>
    void FixedUpdate()
    {
        setSlowmotion();
        if (_GameControll.CanPushtoJump && isjump)
        {
            _GameControll.OffArrow();
            PlayerJump();
            isjump = false;
        }
        if (!isSimulator)
        {
            if (CanInputMouse)
            {
                // Without a TouchScreen the step ends here, which also skips the marker colour
                // update below.
                if (_Touch == null) return;
                // The arrow is shown once when the touch starts choosing a direction; this method
                // never clears isChooseDirec.
                if (_Touch.isChoosedDirec && !isChooseDirec)
                {
                    isChooseDirec = true;
                    _GameControll.ActiveArrow(transform.position);
                }

                if (_Touch.isChoosseDieced && isChooseDirec && !isjumped)
                {
                    // Both heights are truncated before the comparison. An aim y of 3.7 with the
                    // player at 4.2 compares 3 with 4 and gives a Y force of 1. An aim y of 4.9
                    // compares 4 with 4 and keeps 4.9.
                    if ((int)_Touch._Direction.y < (int)transform.position.y)
                    {
                        LevelUptoForceY = 1;
                    }
                    else
                    {
                        LevelUptoForceY = _Touch._Direction.y;
                    }

                    // X force is always taken from the aim point; an aim below the player's row
                    // gives a Y force of 1.
                    LevelUptoForceX = _Touch._Direction.x;
                    JumperClick();
                    // Input stays closed after one launch until a SLOWMOTION trigger opens it
                    // again.
                    CanInputMouse = false;
                }
            }
        }
        else
        {
            if (transform.position.x - 11f > DistanceSimulator)
            {
                JumperClick();
            }
        }
        if (isChangeColor)
        {
            // A lerp factor of 0.9 gives a colour nine tenths of the way from red to green.
            PointWarning.GetComponent<SpriteRenderer>().color = Color.Lerp(Color.red, Color.green, 0.9f);
        }
    }

    void Update()
    {
        // Limits are reapplied every frame from the current pose, so a change of CurrentStateJump
        // takes effect on the next frame.
        ChangeJumpState();
        if (!isRotate)
        {
            // While no rotation is flagged, the swing multiplier falls by one unit per second of
            // scaled time, and this path never takes it below 1.
            if (tempspeedRotate > 1f)
            {
                tempspeedRotate -= Time.deltaTime;
            }
        }
    }

    /// <summary>
    /// Reads two values per joint, so limitTable needs at least 2 x joints.Length entries. A null
    /// joint still uses up its pair, so later joints keep their table positions.
    /// </summary>
    public void NormalState(HingeJoint2D[] joints, float[] limitTable)
    {
        int k = 0;
        for (int i = 0; i < joints.Length; i++)
        {
            JointAngleLimits2D a = new JointAngleLimits2D();
            a.min = limitTable[k];
            a.max = limitTable[k + 1];
            if (joints[i] != null)
            {
                joints[i].limits = a;
            }
            k = k + 2;

        }
    }

    /// <summary>
    /// Starts a grip. The pose is saved for OffHandHold, every limb is stopped, the root gets
    /// RigiGra gravity, and the game controller is told a release is now allowed before the OnHand
    /// event goes out.
    /// </summary>
    public void ChangeHoldRopebyHand()
    {
        SaveJumpWhenHold = CurrentStateJump;
        isSwinging = true;
        foreach (Rigidbody2D rigi in _listRigi)
        {
            // counterforce
            rigi.velocity = Vector2.zero;
        }
        _RigiPlayer.gravityScale = RigiGra;
        _GameControll.CanoffHold = true;
        _GameControll.OnHoldHand();
        EventDispatcherExtension.PostEvent(this, EventID.OnHand);
    }

    public void OffHandHold()
    {
        // Does nothing unless a grip has started, so a release with no grip leaves gravity and the
        // swing multiplier alone.
        if (_GameControll.CanoffHold)
        {
            HandController _HandRight = HandRight.GetComponent<HandController>();
            HandController _HandLeft = HandLeft.GetComponent<HandController>();
            // The grip joints are removed only when both hands hold. The second HingeJoint2D on
            // each hand is taken as its grip, so each hand must then carry at least two. If only
            // one hand holds, gravity and tempspeedRotate are still reset but the grip stays.
            if (_HandLeft.isholding && _HandRight.isholding)
            {
                // unholded

                HingeJoint2D[] rightJoints = HandRight.GetComponents<HingeJoint2D>();
                if (rightJoints[1] != null)
                {
                    rightJoints[1].connectedBody = null;
                    Destroy(rightJoints[1]);
                }


                HingeJoint2D[] leftJoints = HandLeft.GetComponents<HingeJoint2D>();
                if (leftJoints[1] != null)
                {
                    leftJoints[1].connectedBody = null;
                    Destroy(leftJoints[1]);
                }

                // The hands keep reporting that they hold for another 0.25 real seconds after
                // their joints are gone.
                StartCoroutine(DelayHolding(_HandRight, _HandLeft));
                isSwinging = false;
                _GameControll.CanoffHold = false;
                CurrentStateJump = SaveJumpWhenHold;
            }
            _RigiPlayer.gravityScale = RigiGra;
            tempspeedRotate = 1f;
        }
    }

    /// <summary>
    /// Uses a realtime wait, so slow motion does not stretch it.
    /// </summary>
    IEnumerator DelayHolding(HandController _HandRight, HandController _HandLeft)
    {
        yield return new WaitForSecondsRealtime(.25f);
        _HandRight.isholding = _HandLeft.isholding = false;
    }

    /// <summary>
    /// Body 1 alone gets a gravity scale of 1.
    /// </summary>
    public void setMultiComponentRigi()
    {
        _listRigi[1].gravityScale = 1f;
    }

    /// <summary>
    /// Unlike connectHingeJoin, it does not skip empty slots, so every entry of _FixJoin2D must be
    /// set.
    /// </summary>
    public void setEnableFixjoin2D(bool isConnect)
    {
        foreach (FixedJoint2D temp in _FixJoin2D)
        {
            temp.enabled = isConnect;
        }
    }
    public bool isRotate;
    /// <summary>
    /// Switches to ragdoll flight and fires the launch: joints on, gravity on, and root gravity
    /// raised to RigiGra. The push on body 8 is divided by the time scale, so slow motion does not
    /// weaken it. With LevelUptoForceX 10, LevelUptoForceY 5 and luc 2, the force is (20, 25) at a
    /// scale of 1 and about (267, 333) at 0.075.
    /// </summary>
    public void PlayersetupJump()
    {
        connectHingeJoin(true);
        _RigiPlayer.velocity = Vector2.zero;
        setGravity(1f);
        _RigiPlayer.gravityScale = RigiGra;
        PointWarning.SetActive(false);
        xforce = LevelUptoForceX * luc;
        yforce = LevelUptoForceY * luc * 2.5f;
        isjumped = true;
        isSlowmotion = false;
        float deltaTemp = 0.25f / CoundAllLuc;
        float xDeltaTime = xforce / CoundAllLuc;
        float yDeltaTime = yforce / CoundAllLuc;
        _listRigi[8].AddForce(new Vector2(xforce, yforce) / Time.timeScale);
    }
    /// <summary>
    /// Marks the launch as started: no further push is accepted, rotation input opens, running
    /// stops, and _UpdateState is called on PlayerAnimatorCtrl.
    /// </summary>
    public void PlayerJump()
    {
        _GameControll.CanPushtoJump = false;
        CanControlRotate = true;
        isFly = true;
        _PlayerMove.isrun = false;
        _PlayerAnimCtrl._UpdateState();
    }
    /// <summary>
    /// Recursive coroutine. Each pass turns part 8 toward the angle for the current pose, counts
    /// itself, and starts a fresh copy after a zero-second wait. With countConfid 1, a pass runs
    /// only while numCountConfig is below 1.
    /// </summary>
    IEnumerator ConfigHand()
    {
        if (numCountConfig < countConfid)
        {
            switch (CurrentStateJump)
            {
                case JumpState.Stretch:
                    {
                        _ListComponentPlayer[8].rotation = Quaternion.Lerp(_ListComponentPlayer[8].rotation, Quaternion.Euler(0, 0, 150), Time.deltaTime * speedConfigHand);
                        break;
                    }
                case JumpState.None:
                    {
                        _ListComponentPlayer[8].rotation = Quaternion.Lerp(_ListComponentPlayer[8].rotation, Quaternion.Euler(0, 0, 150), Time.deltaTime * speedConfigHand);
                        break;
                    }
                case JumpState.Superman:
                    {
                        _ListComponentPlayer[8].rotation = Quaternion.Lerp(_ListComponentPlayer[8].rotation, Quaternion.Euler(0, 0, 100), Time.deltaTime * speedConfigHand);
                        _ListComponentPlayer[8].transform.localPosition = new Vector2(0, _ListComponentPlayer[8].localPosition.y);
                        break;
                    }
            }
            numCountConfig++;
            yield return new WaitForSeconds(0f);
            StartCoroutine(ConfigHand());
        }
        else
        {
            yield return null;
        }
    }
    /// <summary>
    /// Uses the same recursive pattern as ConfigHand. Each pass pushes body 8 once, scaled by the
    /// inverse time scale, until numCoundAdd reaches CoundAllLuc; with 10, that gives ten pushes on
    /// successive waits.
    /// </summary>
    IEnumerator AddForceGradually(float deltatime, float _xforce, float _yforce)
    {
        if (numCoundAdd < CoundAllLuc)
        {
            _listRigi[8].AddForce(new Vector2(_xforce, _yforce) / Time.timeScale);
            numCoundAdd++;
            yield return new WaitForSeconds(0f);
            StartCoroutine(AddForceGradually(deltatime, _xforce, _yforce));
        }
        else
        {
            yield return null;
        }
    }
    /// <summary>
    /// Only requests the jump; FixedUpdate performs it once the game controller allows.
    /// </summary>
    public void JumperClick()
    {
        isjump = true;
    }
    /// <summary>
    /// Holds the rotation lock for half a second of scaled time.
    /// </summary>
    IEnumerator DelayLockItemsRotation()
    {
        setIsRigiConstrain(true);
        yield return new WaitForSeconds(.5f);
        setIsRigiConstrain(false);
    }
    public void ChangeJumpState()
    {
        switch (CurrentStateJump)
        {
            case JumpState.None:
                {
                    NormalState(_ListHingeJoin, _normalState);
                    break;
                }
            case JumpState.Stretch:
                {
                    NormalState(_ListHingeJoin, _blockStateJumpStretch);
                    break;
                }
            case JumpState.Frontflip:
                {
                    NormalState(_ListHingeJoin, _blockStateJumpFronflip);
                    break;
                }
            case JumpState.Star:
                {
                    NormalState(_ListHingeJoin, _blockStateJumpStar);
                    break;
                }
            case JumpState.BreakDance:
                {
                    NormalState(_ListHingeJoin, _blockStateJumpBreakDane);
                    break;
                }
            case JumpState.Butterfly:
                {
                    NormalState(_ListHingeJoin, _blockStateJumpButterfly);
                    break;
                }
            case JumpState.Butterfly2:
                {
                    NormalState(_ListHingeJoin, _blockStateJumpButterfly2);
                    break;
                }
            case JumpState.Backflip:
                {
                    NormalState(_ListHingeJoin, _blockStateJumpBackflip);
                    break;
                }
            case JumpState.Superman:
                {
                    NormalState(_ListHingeJoin, _blockStateJumpSuperman);
                    break;
                }
            case JumpState.Ninja:
                {
                    NormalState(_ListHingeJoin, _blockStateJumpNinja);
                    break;
                }
            case JumpState.Wounded:
                {
                    NormalState(_ListHingeJoin, _blockStateJumpWounded);
                    break;
                }
            case JumpState.Rock:
                {
                    NormalState(_ListHingeJoin, _blockStateJumpRock);
                    break;
                }
            case JumpState.Twerk:
                {
                    NormalState(_ListHingeJoin, _blockStateJumpTwerk);
                    break;
                }
            case JumpState.breaker:
                {
                    NormalState(_ListHingeJoin, _breaker);
                    break;
                }
            case JumpState.hold:
                {
                    NormalState(_ListHingeJoin, _blockStateHold);
                    break;
                }
            default:
                {
                    break;
                }
        }
        // While swinging, joint 0 gets limits of -90.5 to 90.5 degrees and joints 3 and 5 lose
        // their limits. The table is applied first each frame, so this override wins for as long
        // as isSwinging holds.
        if (isSwinging)
        {
            JointAngleLimits2D swingLimits = new JointAngleLimits2D();
            swingLimits.min = -90.5f;
            swingLimits.max = 90.5f;
            _ListHingeJoin[0].limits = swingLimits;
            _ListHingeJoin[0].useLimits = false;
            _ListHingeJoin[3].useLimits = false;
            _ListHingeJoin[5].useLimits = false;
            _ListHingeJoin[0].useLimits = true;
        }
    }
    IEnumerator DelayBlockLimitHingeJoin()
    {
        yield return new WaitForSecondsRealtime(.05f);
    }
    /// <summary>
    /// Half a real second after landing, the pose switches to breaker, whose first joint allows
    /// -360 to 360 degrees.
    /// </summary>
    IEnumerator DelayNormalState()
    {
        yield return new WaitForSecondsRealtime(.5f);
        CurrentStateJump = JumpState.breaker;
    }
    IEnumerator DelayWin()
    {
        yield return new WaitForSecondsRealtime(5f);
        _GameControll.ActivePanelWin();
    }

    /// <summary>
    /// Trigger tags drive the round. The branches set flags and start coroutines that FixedUpdate
    /// and setSlowmotion act on.
    /// </summary>
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("SLOWMOTION"))
        {
            // In the Tutorial scene, the tutorial event goes out once per round; the slow-motion
            // request it clears may be set again just below.
            if ("Tutorial" == SceneManager.GetActiveScene().name)
            {
                if (!isPostEventSlowmotion)
                {
                    EventDispatcherExtension.PostEvent(this, EventID.OnPlayerRunInSlowmotion);
                    isslowmoting = false;
                    isSlowmotion = false;
                    isPostEventSlowmotion = true;
                }
            }

            // A new request is made only if start slow motion is enabled, no zoom is running and
            // the time scale is not already altered.
            if (isActiveSlowmotionOnStart)
            {
                if (!isZoomping)
                {
                    if (!isslowmoting)
                    {
                        isSlowmotion = true;
                    }
                }
            }
            else
            {
                isSlowmotion = false;
            }

            CanInputMouse = true;
            if (!isSimulator)
            {
                if (SceneManager.GetActiveScene().name != "Tutorial")
                {
                    _Touch.Cantouch = true;
                }
            }
            // The aim arrow appears once, and only before the launch.
            if (!_GameControll.isactiveArrowed && !isjumped)
            {
                _GameControll.ActiveArrow(transform.position);
                _GameControll.isactiveArrowed = true;
            }
            isChangeColor = true;
            PointWarning.SetActive(true);
        }
        else
        {
            if (collision.gameObject.CompareTag("FLAG"))
            {
                // Reaching the flag without flying forces a launch, applies the None limits for
                // this frame and closes touch input.
                if (!isFly)
                {
                    xforce = 5;
                    yforce = 5;
                    PlayerJump();
                    NormalState(_ListHingeJoin, _normalState);
                    _GameControll.OffArrow();
                    if (!isSimulator)
                    {
                        _Touch.Cantouch = false;
                    }
                }
                PointWarning.SetActive(false);
            }
            else if (collision.gameObject.CompareTag("FLAGWIN"))
            {
                // The win is handled once; slow motion starts only if nothing has slowed time yet.
                if (!iswined)
                {
                    if (!isslowmoting && !Slowmotioned && !slowedWithEnemy)
                    {
                        slowedWithEnemy = true;
                        if (!isslowmoting)
                        {
                            isSlowmotion = true;
                            StartCoroutine(SlowmotionNotTriggerSlowmotion(.05f));
                        }
                    }
                    EventDispatcherExtension.PostEvent(this, EventID.OnPlayerCompleted, true);
                    iswined = true;
                }
            }
            else if (collision.gameObject.CompareTag("Platform") || collision.gameObject.CompareTag("Place") || collision.gameObject.CompareTag("box"))
            {
                // A landing counts only after a launch. The pose turns to breaker later, the limbs
                // get their fixed inertia again, and a short slow motion is requested if none is
                // pending.
                if (isjumped)
                {
                    StartCoroutine(DelayNormalState());
                    FixInertiaPlayer();
                    isGrounded = true;
                    _GameControll.isStartRestart = true;
                    if (!slowedWithEnemy)
                    {
                        slowedWithEnemy = true;
                        if (!isslowmoting)
                        {
                            isSlowmotion = true;
                            StartCoroutine(SlowmotionNotTriggerSlowmotion(.01f));
                        }
                    }
                }
            }
            else if (collision.gameObject.CompareTag("Slowmotion_withEnemy"))
            {
                // With the kill setting on, the enemy trigger is disabled after the first touch,
                // so it fires only once.
                if (isActiveSlowmotionOnKill)
                {
                    if (!slowedWithEnemy)
                    {
                        slowedWithEnemy = true;
                        if (!isslowmoting)
                        {
                            print("aaaa");
                            isSlowmotion = true;
                            StartCoroutine(SlowmotionNotTriggerSlowmotion(.05f));
                        }
                    }
                    collision.gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Called after a short scaled wait following a request. Setting isslowmoting while clearing
    /// isSlowmotion puts setSlowmotion into its ramp branch, so time climbs back to 1. Clearing
    /// slowedWithEnemy lets the next landing or enemy start another slow motion.
    /// </summary>
    IEnumerator SlowmotionNotTriggerSlowmotion(float time)
    {
        yield return new WaitForSeconds(time);
        isslowmoting = true;
        isSlowmotion = false;
        slowedWithEnemy = false;
    }

    /// <summary>
    /// Keeps input open while the player stays inside a SLOWMOTION zone, and keeps isGrounded true
    /// after a launch while a Platform or Place is touched.
    /// </summary>
    void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("SLOWMOTION"))
        {
            CanInputMouse = true;
            if (isSlowmotion)
            {
                slowing = true;
            }
        }
        if (collision.gameObject.CompareTag("Platform") || collision.gameObject.CompareTag("Place"))
        {
            if (isjumped)
            {
                isGrounded = true;
            }
        }
    }

    bool slowing;
    /// <summary>
    /// Leaving the aim zone closes input and hides the arrow. Leaving a Platform or Place after
    /// launch clears isGrounded. Leaving the win flag while slowed cancels the request.
    /// </summary>
    void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("SLOWMOTION"))
        {
            CanInputMouse = false;
            _GameControll.OffArrow();
            if (!isSlowmotion)
            {
                slowing = false;
            }
        }
        if (collision.gameObject.CompareTag("Platform") || collision.gameObject.CompareTag("Place"))
        {
            if (isjumped)
            {
                isGrounded = false;
            }
        }
        else if (collision.gameObject.CompareTag("Slowmotion_withEnemy"))
        {
            if (!isSlowmotion)
            {
                slowing = false;
            }
        }
        else if (collision.gameObject.CompareTag("FLAGWIN"))
        {
            if (iswined)
            {
                if (isslowmoting && isSlowmotion)
                {
                    isSlowmotion = false;
                    Slowmotioned = false;
                }
            }
        }
    }

    /// <summary>
    /// Acts only while the animator is off. While swinging, tempspeedRotate grows by Time.deltaTime
    /// x speedRotate up to the cap, and body 2 is pushed along -(1, 0.25). With swingForce 20000, a
    /// 0.02 s step and a multiplier of 1, the push is (-400, -100). In free flight, bodies 4 and 6
    /// get a torque of 50 instead.
    /// </summary>
    public void RotationLeft()
    {
        if (!_Anim.enabled)
        {
            MAXROTATE = 30;
            if (isSwinging)
            {
                isRotate = true;
                if (tempspeedRotate < MAXROTATE)
                {
                    tempspeedRotate += Time.deltaTime * speedRotate;
                }
                _listRigi[2].AddForce(new Vector3(1f, 0.25f, 0f) * swingForce * Time.deltaTime * -tempspeedRotate);
            }
            else
            {
                _listRigi[4].AddTorque(50f);
                _listRigi[6].AddTorque(50f);
            }
        }
    }

    /// <summary>
    /// Mirror of RotationLeft with the push and the torque reversed; it keeps whatever cap
    /// MAXROTATE holds.
    /// </summary>
    public void RotationRight()
    {
        if (!_Anim.enabled)
        {
            if (isSwinging)
            {
                if (tempspeedRotate < MAXROTATE)
                {
                    tempspeedRotate += Time.deltaTime * speedRotate;
                }
                _listRigi[2].AddForce(new Vector3(1f, 0.25f, 0f) * swingForce * Time.deltaTime * tempspeedRotate);
                isRotate = true;
            }
            else
            {
                _listRigi[4].AddTorque(-50f);
                _listRigi[6].AddTorque(-50f);
            }
        }
    }

    public void AutoAddForceAnimRun()
    {
    }

    /// <summary>
    /// Every item is hidden first, so at most one pair is visible after the switch; sword needs
    /// _ListItems to hold 22 entries.
    /// </summary>
    public void ChangeItemState()
    {
        foreach (HingeJoint2D hl in _ListItems)
        {
            hl.gameObject.SetActive(false);
        }
        switch (CurrentStateItems)
        {
            case ItemState.None:
                {
                    foreach (HingeJoint2D hl in _ListItems)
                    {
                        hl.gameObject.SetActive(false);
                    }
                    break;
                }
            case ItemState.BoxingGloves:
                {
                    _ListItems[0].gameObject.SetActive(true);
                    _ListItems[1].gameObject.SetActive(true);
                    break;
                }
            case ItemState.baseball:
                {
                    _ListItems[2].gameObject.SetActive(true);
                    _ListItems[3].gameObject.SetActive(true);
                    break;
                }
            case ItemState.batons:
                {
                    _ListItems[4].gameObject.SetActive(true);
                    _ListItems[5].gameObject.SetActive(true);
                    break;
                }
            case ItemState.axe:
                {
                    _ListItems[6].gameObject.SetActive(true);
                    _ListItems[7].gameObject.SetActive(true);
                    break;
                }
            case ItemState.axe2:
                {
                    _ListItems[8].gameObject.SetActive(true);
                    _ListItems[9].gameObject.SetActive(true);
                    break;
                }
            case ItemState.knife:
                {
                    _ListItems[10].gameObject.SetActive(true);
                    _ListItems[11].gameObject.SetActive(true);
                    break;
                }
            case ItemState.axe3:
                {
                    _ListItems[12].gameObject.SetActive(true);
                    _ListItems[13].gameObject.SetActive(true);
                    break;
                }
            case ItemState.knife2:
                {
                    _ListItems[14].gameObject.SetActive(true);
                    _ListItems[15].gameObject.SetActive(true);
                    break;
                }
            case ItemState.knife3:
                {
                    _ListItems[16].gameObject.SetActive(true);
                    _ListItems[17].gameObject.SetActive(true);
                    break;
                }
            case ItemState.shortgun:
                {
                    _ListItems[18].gameObject.SetActive(true);
                    _ListItems[19].gameObject.SetActive(true);
                    break;
                }
            case ItemState.sword:
                {
                    _ListItems[20].gameObject.SetActive(true);
                    _ListItems[21].gameObject.SetActive(true);
                    break;
                }
        }
    }

    /// <summary>
    /// Spawns a ground-hit effect just below part 12 and removes it after one second. Each call
    /// also raises run speed by 0.5, so speed grows with every step.
    /// </summary>
    public void Effect_Animation_Right()
    {
        Vector2 position = new Vector2(_ListComponentPlayer[12].position.x, _ListComponentPlayer[12].position.y - 0.05f);
        GameObject groundHit;
        groundHit = Instantiate(GroundHitPref, position, Quaternion.identity);

        _PlayerMove.moveSpeed += .5f;
        DestroyObject(groundHit, 1f);
    }

    /// <summary>
    /// Works like the right-side effect, but the effect appears at part 13.
    /// </summary>
    public void Effect_Animation_Left()
    {
        Vector2 position = new Vector2(_ListComponentPlayer[13].position.x, _ListComponentPlayer[12].position.y - .05f);
        GameObject groundHit;
        groundHit = Instantiate(GroundHitPref, _ListComponentPlayer[13].position, Quaternion.identity);

        _PlayerMove.moveSpeed += .5f;
        DestroyObject(groundHit, 1f);
    }

    public void PlayerUpdateRotateForceAdd()
    {
        _RotateLVPlayer.LevelRotateUpdateAddforce();
    }

    public void PlayerUpdateRotateSub()
    {
        _RotateLVPlayer.LevelRotateUpdateSubforce();
    }

    /// <summary>
    /// A second press works only after launch and while touching ground: the root is stopped, then
    /// pushed with (50, 20000).
    /// </summary>
    public void CheckClickJumpWhenJumped()
    {
        if (isjumped)
        {
            if (isGrounded)
            {
                _RigiPlayer.velocity = Vector2.zero;
                _RigiPlayer.AddForce(new Vector2(50f, 20000f));
            }
        }

    }

    /// <summary>
    /// Logs the break force of any joint that breaks on this object.
    /// </summary>
    void OnJointBreak2D(Joint2D joint)
    {
        print(joint.breakForce);
    }

    public void OnDisable()
    {

    }

    /// <summary>
    /// Undoes the two listener registrations made in Start.
    /// </summary>
    void OnDestroy()
    {
        EventDispatcherExtension.RemoveEvent(this, EventID.OnSlowmotionOnStart, OnPostEvenSlowmotionOnStart);
        EventDispatcherExtension.RemoveEvent(this, EventID.OnSlowmotionOnKill, OnPostEvenSlowmotionOnKill);
    }

    #region Config

    /// <summary>
    /// Both default to on. Start replaces them from the stored settings, and events can change them
    /// later.
    /// </summary>
    private bool isActiveSlowmotionOnStart = true;
    private bool isActiveSlowmotionOnKill = true;

    #endregion
}
