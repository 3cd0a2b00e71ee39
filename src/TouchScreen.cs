/*
 * Lets the player aim by pointing. Once Cantouch is set, a press on this object's collider freezes
 * the arrow animation and starts aiming. The arrow then turns toward the pointer on presses and
 * drags. A later press or release on the collider stores the pointer's world point in _Direction
 * and sets isChoosseDieced. setonStart clears all of this for a new round.
 */
using UnityEngine;

public class TouchScreen : MonoBehaviour
{
    public bool Cantouch;//false-khong the touch
    public bool Clicking;//bat cho phep click
    public GameObject Arrow;
    public Vector3 _Direction = Vector3.zero;

    public bool isChoosedDirec;
    public bool isChoosseDieced;
    public bool isPointerClick;
    private CircleCollider2D[] _MyCircle;
    Vector3 pos2 = Vector3.zero;
    Animator _ArrowAnim;
    // Start is called before the first frame update
    void Awake()
    {

    }
    void Start()
    {
        _ArrowAnim = Arrow.GetComponent<Animator>();
        Arrow.transform.rotation = Quaternion.Euler(0, 0, 0);
        Cantouch = false;//mac dinh chua the touch den khi chon spop bat dau~
    }
    public void setonStart()
    {
        // The animator is re-enabled only if the arrow has one, and the arrow points along +x
        // again.
        _ArrowAnim = Arrow.GetComponent<Animator>();
        if (_ArrowAnim != null)
        {
            _ArrowAnim.enabled = true;
        }
        Arrow.transform.rotation = Quaternion.Euler(0, 0, 0);
        Cantouch = false;
        Clicking = false;
        isChoosedDirec = false;
        isChoosseDieced = false;
        _Direction = Vector3.zero;
    }
    // Update is called once per frame
    void Update()
    {
        //arrow quay theo chuot--clickup
        if (Cantouch && Clicking && Input.GetMouseButtonDown(0))
        {

            Arrow.SetActive(true);//arrow on screen
            Vector2 direction = Vector2.zero;

            Vector3 viewPos = Camera.main.WorldToScreenPoint(Arrow.transform.position);

            pos2 = Camera.main.ScreenToWorldPoint(Input.mousePosition);

            Vector3 dir = Input.mousePosition - viewPos;
            // Angle of the screen-space vector from the arrow to the pointer. A pointer straight
            // above gives atan2(1,0) = 90°, so the arrow turns about z to point up.
            float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
            Arrow.transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);

            // Stores a world point, not a normalized direction, with z set to 0.
            _Direction = new Vector2(pos2.x, pos2.y);//xac dinh huong
            isChoosedDirec = true;

        }

    }
    /// <summary>
    /// Runs only for presses on this object's collider, and posts OnPlayerClickTarget each time
    /// while touchable. The first press starts aiming; once a direction exists, a press confirms
    /// the pointer's world point as the target.
    /// </summary>
    void OnMouseDown()
    {

        if (Cantouch)
        {
            this.PostEvent(EventID.OnPlayerClickTarget);
            if (!isChoosedDirec)
            {

                Clicking = true;

                _ArrowAnim.enabled = false;
            }
            else
            {
                Vector3 pos1 = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                _Direction = pos1;

                isChoosseDieced = true;
            }

        }

    }
    /// <summary>
    /// Turns the arrow toward the pointer the same way Update does, for as long as the press that
    /// began on the collider is held.
    /// </summary>
    void OnMouseDrag()
    {
        isPointerClick = false;
        Vector2 direction = Vector2.zero;
        Vector3 viewPos = Camera.main.WorldToScreenPoint(Arrow.transform.position);
        Vector3 dir = Input.mousePosition - viewPos;
        float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
        Arrow.transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
    }

    /// <summary>
    /// A release before any direction exists leaves Clicking on, so aiming continues. After that, a
    /// release confirms the target just as a press does.
    /// </summary>
    void OnMouseUp()
    {

        if (Cantouch)
        {
            Clicking = false;
            if (!isChoosedDirec)
            {

                Clicking = true;

            }
            else
            {
                Vector3 pos1 = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                _Direction = pos1;

                isChoosseDieced = true;
            }
        }
    }
}
