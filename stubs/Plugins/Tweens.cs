// Stand-in for the UI tween plug-in's TweenPosition and TweenRotation: while enabled, each frame
// moves the local position or rotation between from and to over duration (unscaled time, so
// tweens still play while the game is paused), then switches itself off at the end.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public Vector3 from, to;
    public float duration = 1;
    float factor;
    int direction = 1;

    public void PlayForward()
    {
        direction = 1;
        enabled = true;
    }

    public void PlayReverse()
    {
        direction = -1;
        enabled = true;
    }

    public void ResetToBeginning()
    {
        factor = direction > 0 ? 0 : 1;
        Apply(factor);
    }

    void Update()
    {
        factor = System.Math.Clamp(factor + direction * Time.unscaledDeltaTime / duration, 0f, 1f);
        Apply(factor);
        if (factor == (direction > 0 ? 1 : 0)) enabled = false;
    }

    protected abstract void Apply(float amount);
}

public class TweenPosition : UITweener
{
    protected override void Apply(float amount) => transform.localPosition = Vector3.Lerp(from, to, amount);
}

public class TweenRotation : UITweener
{
    protected override void Apply(float amount) => transform.localRotation = Quaternion.Euler(Vector3.Lerp(from, to, amount));
}
