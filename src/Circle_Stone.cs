/*
 * Records the stone's starting position and keeps its body static. On each rope-ladder reset event
 * it puts the stone back there, stopped and static.
 */
using UnityEngine;

public class Circle_Stone : MonoBehaviour
{
    Vector3 _StonePos;
    // Use this for initialization
    void Start()
    {
        _StonePos = transform.position;

        GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;

        this.RegisterListener(EventID.OnResetRopladder, (param) => OnReset());
    }

    void OnReset()
    {
        SetonStart();
    }

    // Update is called once per frame
    void Update()
    {

    }

    void SetonStart()
    {
        // Motion is cleared and the body made static before the move, so the stone rests at its
        // recorded spot.
        GetComponent<Rigidbody2D>().velocity = Vector3.zero;
        GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;
        transform.position = _StonePos;
    }
}
