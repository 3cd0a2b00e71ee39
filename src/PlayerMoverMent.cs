/*
 * While isrun is set, keeps the child Animator's run trigger on and moves the transform along its
 * own right axis at moveSpeed units per second. Clearing isrun resets the trigger and stops the
 * movement.
 */
using UnityEngine;

public class PlayerMoverMent : MonoBehaviour {

    Rigidbody2D _PlayerRigi;
    Animator _Anim;
    public float moveSpeed = 50;
    public bool isrun;
    public PlayerController _PlayerControl;
   [HideInInspector] public int direction = 1;
   public bool isIdle = true;
    public Vector2 StartPosition;
    public bool isStart;
	void Start () {
        StartPosition = transform.position;
        
        _Anim = GetComponentInChildren<Animator>();
        _PlayerControl = GetComponentInChildren<PlayerController>();
        
    }
	

	void FixedUpdate () {
        if(isrun)
        {
            _Anim.SetTrigger("IsRuntrigger");
            MoverMent();
        }
        else
        {
            _Anim.ResetTrigger("IsRuntrigger");
        }

    }
    void MoverMent()
    {

        // Inside FixedUpdate, Time.deltaTime is the fixed step, so a speed of 50 with a 0.02 s
        // step moves 1 unit per step.
        transform.position += transform.right * moveSpeed * Time.deltaTime;
        
        

    }

}
