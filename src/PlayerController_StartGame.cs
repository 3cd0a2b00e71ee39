/*
 * Drives the player on the start screen. On Start it collects every child HingeJoint2D and
 * Rigidbody2D, sets the gravity scale of all bodies to 0 and disables all joints. After a
 * three-second delay it halves the global time scale and sets two animator triggers. The ragdoll
 * parts therefore float unlinked while the Animator poses them. The JumpState enum and the float
 * tables are declared alongside these methods.
 */
using UnityEngine;
using System.Collections;

public class PlayerController_StartGame : MonoBehaviour {

    public float _Force;
    private Animator _AnimPlayer;
    /// <summary>
    /// Members take values in declaration order from 0, so adding or moving a member renumbers
    /// every later one.
    /// </summary>
    public enum JumpState
    {
        None,//0
        Stretch,//1
        Frontflip,//2
        Star,//3
        BreakDance,//4
        Butterfly,//5
        Butterfly2,
        Backflip,//7
        Superman,//8
        Ninja,//9
        Wounded,//10
        Rock,// 11
        Twerk,//12
        breaker,
        hold,
    };
    public HingeJoint2D[] _HingleJoins2D;
    public Rigidbody2D[] _ListRigibody;
    float[] _normalState = new float[28] { 0, 50, 0, 0, -2.5f, 2.5f,
            -160.5f, -148.5f, -30, -35, -160.5f, -148.5f, -30, -35, -2.5f, 2.5f,
            -30, 5, 10, 20, 30, 20, -30, 5, 12, 25.5f, 30, 20 };
    float[] _breaker = new float[28] { -360, 360, -2.5f, 2.5f, -2.5f, 2.5f,
         -180, 70, -120, 0, -180, 70, -120, 0, -30, -20,
         -100, 0,0,120,2,10,  -100, 0,0,120,2,10    };
    float[] _blockStateJumpStretch = new float[28] { 0, 50, 0, 0, -2.5f, 2.5f,
            -160.5f, -148.5f, -30, -35, -160.5f, -148.5f, -30, -35, -2.5f, 2.5f,
            -30, 5, 10, 20, 30, 20, -30, 5, 12, 25.5f, 30, 20 };

    float[] _blockStateJumpFronflip = new float[28] { 90, 120, 0, 0, -30, -45,
        -60, -50, -120, -100, -60, -50, -120, -100, -30, -20,
        -130, -120,130,150,2,10, -130, -120,130,150,2,10 };

    float[] _blockStateJumpStar = new float[28] { 40, 50,-2.5f,2.5f, -2.5f,2.5f,
        70, 60, -30, -32.5f, -80, -75, -40, -50, -10, -20,
        -50, -30, 10, 30, 25, 30, 30, 50, 5, 15, 25, 30 };

    float[] _blockStateJumpBreakDane = new float[28] { 30, 50, -5, 5, -20, 0,
        70, 75, -55, -65, 70, 75, -50, -60, -20, -10,
        -95, -110, 25, 35, 5, 30, -85, -95, 30, 40, 5, 35 };

    float[] _blockStateJumpButterfly = new float[28] { 50, 60, -20, 22.5f, 25, 30,
        40, 60, -20, -30, 40, 60, -25, -35, -10, 10,
        10, 15, 35, 60, 30, 2, 12, 17, 30, 65, 30, 2 };
	/// <summary>
	/// The two collection calls must run before the helpers below, because those helpers loop over
	/// the arrays they fill.
	/// </summary>
	void Start () {
        _AnimPlayer = GetComponent<Animator>();
        _HingleJoins2D = GetComponentsInChildren<HingeJoint2D>();
        _ListRigibody = GetComponentsInChildren<Rigidbody2D>();
        _SetRigibodyPlayer(0);
       _SetOnoffHingleJoin2DBodyPlayer(false);     
       StartCoroutine(DelayJump(3));
        
    }
    public void _SetRigibodyPlayer(float gravity)
    {
        for (int i =0;i< _ListRigibody.Length;i++)
        {
            _ListRigibody[i].gravityScale = gravity;
        }
       
    }
    public void _SetOnoffHingleJoin2DBodyPlayer(bool isOn)
    {
        for (int i = 0; i < _HingleJoins2D.Length; i++)
        {
            _HingleJoins2D[i].enabled = isOn;
        }

    }
    public void PlayerJump()
    {
        StartCoroutine(DelayActiveAnimation(1));
    }
    IEnumerator DelayJump(float time)
    {
        yield return new WaitForSeconds(time);
        // Time.timeScale is global and is not restored here, so every scaled timer and physics
        // step in the scene runs at half speed from this point on. The 3-second wait above used
        // scaled time at the old rate.
        Time.timeScale = 0.5f;
        PlayerJump();
    }
   
    IEnumerator DelayActiveAnimation(float _time)
    {
        // Both triggers are set in the same frame, before the wait.
        _AnimPlayer.SetTrigger("IsRuntrigger");
        _AnimPlayer.SetTrigger("isSuperman");
        yield return new WaitForSeconds(_time);
    }

}
