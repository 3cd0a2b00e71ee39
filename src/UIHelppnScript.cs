using Com.LuisPedroFonseca.ProCamera2D;
using UnityEngine;

/// <summary>
/// Pauses the game for as long as the help screen is open. Only the OK button resumes play.
/// </summary>
public class UIHelppnScript : MonoBehaviour
{
    private bool isActived;
    public GameObject ParrentPanel;
    // Start is called before the first frame update
    void Start()
    {
        isActived = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Time.timeScale is forced back to 0 every frame, so other code cannot resume play while
        // the screen is open.
        if (!isActived)
        {
            Time.timeScale = 0;
        }
    }

    public void BtnOK_Click()
    {
        isActived = true;
        Time.timeScale = 1;
        gameObject.SetActive(false);
        ParrentPanel.SetActive(false);
    }
    /// <summary>
    /// Re-opening the panel brings the pause back.
    /// </summary>
    private void OnEnable()
    {
        isActived = false;
    }
}
