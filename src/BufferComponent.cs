using UnityEngine;

public class BufferComponent : MonoBehaviour
{
    /// <summary>
    /// Not set in this class, so it must be assigned from outside.
    /// </summary>
    public buffer _buffersrc;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
