using UnityEngine;

/// <summary>
/// Holds a child object that UITutorial_Controller shows or hides.
/// </summary>
public class UITutorial_PnHelp1_Child : MonoBehaviour
{
    public GameObject _ChildHelp1;

    // Start is called before the first frame update
    void Start()
    {
        
    }

}
