using UnityEngine;

/// <summary>
/// A red target of the tutorial's first step (UITutorial_Controller.TargetsPnHelp1): the first time
/// the player's body lands on it, it posts OnPlayerCollisionTargetHelp1 with the number of targets
/// reached so far (1, 2, 3).
/// </summary>
public class UITutorial_TargetHelp1 : MonoBehaviour
{
    static int CountTarget = 0;
    bool isReached;

    private void OnCollisionEnter2D(Collision2D collision)
    {
        // Every limb that lands calls this, so a target counts once.
        if (!isReached && collision.gameObject.GetComponent<CollisionControler>() != null)
        {
            isReached = true;
            CountTarget++;
            this.PostEvent(EventID.OnPlayerCollisionTargetHelp1, CountTarget);
        }
    }

    private void OnDestroy()
    {
        CountTarget = 0;
    }
}
