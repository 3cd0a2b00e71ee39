/*
 * Each time this object is enabled, plays forward a position tween and a scale tween found on its
 * children. OnDisable rewinds both, so the next enable plays them again from the beginning.
 */
using UnityEngine;
public class UIRestart : MonoBehaviour
{
    private TweenPosition _TwPos;
    private TweenScale _TwScale;

    void Awake()
    {
        _TwPos = GetComponentInChildren<TweenPosition>();
        _TwScale = GetComponentInChildren<TweenScale>();
    }
    void OnEnable()
    {
        _TwPos = GetComponentInChildren<TweenPosition>();
        _TwScale = GetComponentInChildren<TweenScale>();
        _TwPos.enabled = true;
        _TwPos.PlayForward();
        _TwScale.enabled = true;
        _TwScale.PlayForward();
    }

    public void FinishTween()
    {
        
    }
    public void OnDisable()
    {
       _TwPos.ResetToBeginning();
       _TwScale.ResetToBeginning();
    }






}
