/*
 * Collects the non-empty segment transforms and makes their bodies static. _OnAction turns every
 * segment dynamic, and the rope-ladder reset event makes them static again. The reset listener is
 * registered after the array is rebuilt, so the reset works only on the filtered segments.
 */
using System.Collections.Generic;
using UnityEngine;

public class Ropp3Src : MonoBehaviour {

    public Transform[] _ListTransForm;

    public Transform mainTrans;
    public List<Transform> _ListStartPos = new List<Transform>();

    // Use this for initialization
    void Start() {
        mainTrans = GetComponent<Transform>();

        foreach (var segment in _ListTransForm)
        {
            if (segment != null)
            {
                _ListStartPos.Add(segment);
            }
        }
        // Empty slots are dropped, so the array and the list keep the same entries.
        _ListTransForm = _ListStartPos.ToArray();

        this.RegisterListener(EventID.OnResetRopladder, (param) => OnReset());

        // Indexing _ListStartPos by the array length is in range because the array was just built
        // from that list.
        for (int i = 0; i < _ListTransForm.Length; i++)
        {
            _ListStartPos[i] = _ListTransForm[i];

            // Each segment must carry a Rigidbody2D, which stays static until _OnAction runs.
            _ListTransForm[i].GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;
        }
    }

    void OnReset()
    {
        print("reset");

        for (int i = 0; i < _ListTransForm.Length; i++)
        {
            _ListTransForm[i] = _ListStartPos[i];

            _ListTransForm[i].GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;
        }

        GetComponent<Transform>().position = mainTrans.position;
        GetComponent<Transform>().rotation = mainTrans.rotation;
    }

    // Update is called once per frame
    void Update() {

    }

    public void _OnAction()
    {
        print("uuuuuuuuuuuuuuu");
        // Only the body type changes here, while gravity, velocity and constraints keep their
        // current values.
        for (int i = 0; i < _ListTransForm.Length; i++)
        {
            _ListTransForm[i].GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
        }
    }
}
