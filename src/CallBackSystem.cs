/*
 * Holds three static events, for a player hit, a player completion and a rope ladder reset, and
 * offers one instance method to raise each of them.
 */
using UnityEngine;

public class CallBackSystem : MonoBehaviour
{
    public delegate void PlayerHit();
    /// <summary>
    /// Because the event is static, subscribers attach to the class, not to any one component.
    /// </summary>
    public static event PlayerHit OnPlayerHit;

    public delegate void PlayerCompeleted();
    public static event PlayerCompeleted OnPlayerCompleted;

    public delegate void resetRopLadder();
    public static event resetRopLadder OnResetRopladder;

    private static CallBackSystem _instance;
    public static CallBackSystem instance;

    public void _OnPlayerHit()
    {
        OnPlayerHit();
    }

    public void _OnPlayerCompleted()
    {
        OnPlayerCompleted();
    }

    public void _OnResetRopladder()
    {
        OnResetRopladder();
    }
}
