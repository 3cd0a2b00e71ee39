// Stand-in for NGUI's tween components (UITweener: TweenPosition, TweenScale, TweenAlpha): an
// enabled tween moves its factor from 0 to 1 (forward) or back (reverse) over `duration` seconds
// of real time in Update, applies the value, and disables itself at the end, as NGUI does.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public float duration = 1f;
    public bool ignoreTimeScale = true;

    float mFactor;
    float mDirection = 1f;

    /// <summary>0 at the start value, 1 at the end value.</summary>
    public float tweenFactor => mFactor;

    public void PlayForward() => Play(true);
    public void PlayReverse() => Play(false);

    public void Play(bool forward)
    {
        mDirection = forward ? 1f : -1f;
        enabled = true;
    }

    /// <summary>Back to the value the current direction starts from.</summary>
    public void ResetToBeginning()
    {
        mFactor = mDirection < 0 ? 1f : 0f;
        OnUpdate(mFactor);
    }

    void Update()
    {
        float delta = ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
        mFactor = duration > 0f ? Mathf.Clamp01(mFactor + delta / duration * mDirection) : (mDirection > 0 ? 1f : 0f);
        OnUpdate(mFactor);
        if (mDirection > 0 ? mFactor >= 1f : mFactor <= 0f) enabled = false;
    }

    protected abstract void OnUpdate(float factor);
}

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;

    protected override void OnUpdate(float factor) => transform.localPosition = Vector3.Lerp(from, to, factor);
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;

    protected override void OnUpdate(float factor) => transform.localScale = Vector3.Lerp(from, to, factor);
}

/// <summary>Fades the SpriteRenderer or UI graphic on its object.</summary>
public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;

    protected override void OnUpdate(float factor)
    {
        float alpha = Mathf.Lerp(from, to, factor);
        SpriteRenderer sr = GetComponent<SpriteRenderer>();
        if (sr != null) { Color c = sr.color; c.a = alpha; sr.color = c; }
        UnityEngine.UI.Graphic g = GetComponent<UnityEngine.UI.Graphic>();
        if (g != null) { Color c = g.color; c.a = alpha; g.color = c; }
    }
}
