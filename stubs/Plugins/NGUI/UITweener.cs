// Stands in for NGUI's tweens (UITweener, TweenPosition, TweenRotation, TweenScale) and EventDelegate.
using UnityEngine;

public class EventDelegate
{
    public delegate void Callback();
}

// Moves its value from `from` (factor 0) to `to` (factor 1) over `duration` seconds while enabled,
// after `delay` seconds from being enabled; disables itself at the end.
public abstract class UITweener : MonoBehaviour
{
    public float delay;
    public float duration = 1f;
    float factor, wait;
    bool forward = true;

    public void Play(bool forward)
    {
        this.forward = forward;
        enabled = true;
    }

    protected void OnEnable() => wait = delay;

    protected void Update()
    {
        if ((wait -= Time.deltaTime) > 0) return;
        float step = duration > 0 ? Time.deltaTime / duration : 1;
        factor = Mathf.Clamp01(factor + (forward ? step : -step));
        Apply(factor);
        if (forward ? factor >= 1 : factor <= 0) enabled = false;
    }

    protected abstract void Apply(float f);
}

public class TweenPosition : UITweener
{
    public Vector3 from, to;
    protected override void Apply(float f) => transform.localPosition = Vector3.LerpUnclamped(from, to, f);
}

public class TweenRotation : UITweener
{
    public Vector3 from, to;
    protected override void Apply(float f) => transform.localRotation = Quaternion.Euler(Vector3.LerpUnclamped(from, to, f));
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one, to = Vector3.one;
    protected override void Apply(float f) => transform.localScale = Vector3.LerpUnclamped(from, to, f);
}
