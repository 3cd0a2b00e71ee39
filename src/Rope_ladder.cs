/*
 * Controls a chain of child rigidbodies. Start records each body's position and rotation and turns
 * gravity off. OnPostEven lets the whole chain fall with the first body pinned, and the
 * rope-ladder reset event puts the non-static bodies back, stopped and frozen. The recorded lists
 * line up with _ListRigi by index, and with isTruckle set the second body is held static.
 */
using System.Collections.Generic;
using UnityEngine;

public class Rope_ladder : MonoBehaviour {

    Rigidbody2D[] _ListRigi;
    public List<Vector2> _Listpos;

    public List<Quaternion> _ListQua;

    public bool isTruckle;

    // Use this for initialization
    public void Start()
    {
        _ListRigi = GetComponentsInChildren<Rigidbody2D>();

        foreach (var body in _ListRigi)
        {
            body.gravityScale = 0;
            body.inertia = 1;

            _Listpos.Add(body.transform.position);

            _ListQua.Add(body.transform.rotation);
        }


        this.RegisterListener(EventID.OnResetRopladder, (param) => OnResetRopladder());

        if (isTruckle)
        {
            // Requires at least two child bodies when isTruckle is set.
            _ListRigi[1].bodyType = RigidbodyType2D.Static;
        }

    }

    void OnResetRopladder()
    {
        for (int i = 0; i < _ListRigi.Length; i++)
        {
            _ListRigi[i].gravityScale = 0;
            // Static bodies, such as the pinned first body or a truckle body, stay where they are.
            if (_ListRigi[i] != null && _ListRigi[i].bodyType != RigidbodyType2D.Static)
            {
                _ListRigi[i].gameObject.transform.position = _Listpos[i];

                _ListRigi[i].gameObject.transform.rotation = _ListQua[i];

                _ListRigi[i].velocity = new Vector2(0, 0);
                // FreezeAll keeps the restored bodies still until OnPostEven clears the
                // constraints.
                _ListRigi[i].constraints = RigidbodyConstraints2D.FreezeAll;
            }

        }

        if (isTruckle)
        {
            _ListRigi[1].bodyType = RigidbodyType2D.Static;
        }
    }

    public void OnPostEven()
    {
        foreach (var body in _ListRigi)
        {
            body.bodyType = RigidbodyType2D.Dynamic;
            body.constraints = RigidbodyConstraints2D.None;
            body.gravityScale = 1;
        }

        // Set after the loop so that the first body stays fixed while the others fall.
        _ListRigi[0].bodyType = RigidbodyType2D.Static;
    }

    public void OnDisable()
    {
    }
}
