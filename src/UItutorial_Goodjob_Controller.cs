using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Hides all three result panels when the tutorial scene starts.
/// </summary>
public class UItutorial_Goodjob_Controller : MonoBehaviour
{
    public GameObject _GoodjobPn;
    public GameObject _AgainPn;
    public GameObject _CompletedPn;

    // Start is called before the first frame update

    void Start()
    {
        _GoodjobPn.SetActive(false);
        _AgainPn.SetActive(false);
        _CompletedPn.SetActive(false);
    }

}
