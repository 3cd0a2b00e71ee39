using UnityEngine;

public class boxScript : MonoBehaviour
{
    Vector3 thisPos;
    // Start is called before the first frame update
    void Start()
    {
        // The position from Start is where each OnResetRopladder puts it back.
        thisPos = transform.position;

        this.RegisterListener(EventID.OnResetRopladder, (param) => OnReset());

    }

    void OnReset()
    {
        transform.position = thisPos;
    }
}
