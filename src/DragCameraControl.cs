/*
 * Lets the left mouse button drag Target. A press records the pointer's screen position, and each
 * later frame while the button is held moves Target in world space by the offset from that point,
 * in viewport units times dragSpeed.
 */
using UnityEngine;

public class DragCameraControl : MonoBehaviour
{

    public GameObject Target;
    [SerializeField] bool isFlowing;
    public Vector2 StartTarget;
    new Vector3 mousePosition = new Vector3();
    Com.LuisPedroFonseca.ProCamera2D.ProCamera2D _procam;
    Vector3 dragOrigin;
    public float MinX = -10;
    public float MaxX = 10;
    public float MinY = -10;
    public float Maxy = 10;
    public float moveSpeed = 0.75f;
    public float dragSpeed = 10;


    // Use this for initialization
    void Start()
    {
        StartTarget = Target.transform.position;
        _procam = GameObject.FindObjectOfType<Com.LuisPedroFonseca.ProCamera2D.ProCamera2D>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            dragOrigin = Input.mousePosition;
            return;
        }

        if (!Input.GetMouseButton(0)) return;

        // The offset is measured from the press point, not from the last frame, so holding still
        // away from it keeps moving Target. With a full-screen camera, a half-width drag at
        // dragSpeed 10 moves 5 units per frame.
        Vector3 pos = Camera.main.ScreenToViewportPoint(Input.mousePosition - dragOrigin);
        Vector3 move = new Vector3(pos.x * dragSpeed, pos.y * dragSpeed, 0);

        Target.transform.Translate(move, Space.World);
    }

}
