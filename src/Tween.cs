using UnityEngine;

/// <summary>
/// Waits DelayTime once enabled, then runs over its duration and hands the eased 0..1 progress to
/// its subclass each frame. When complete it disables itself and stays on the object.
/// </summary>
public abstract class Tween : MonoBehaviour
{
    public float DelayTime;
    public Easings Easing = Linear.EaseNone;
    public bool IsComplete { get; private set; }
    public event Uween.Callback OnComplete;

    protected float duration;
    float time;

    /// <summary>
    /// Applies the eased progress: 0 at the start, 1 at the end.
    /// </summary>
    protected abstract void Apply(float progress);

    void Update()
    {
        time += Time.deltaTime;
        if (time < DelayTime)
            return;
        if (time - DelayTime >= duration)
            Finish();
        else
            Apply(Easing.Calculate(time - DelayTime, 0f, 1f, duration));
    }

    public void Skip()
    {
        if (!IsComplete)
            Finish();
    }

    void Finish()
    {
        Apply(1f);
        // Marked and disabled before the event, so a Then inside a handler runs at once.
        IsComplete = true;
        enabled = false;
        if (OnComplete != null)
            OnComplete();
    }
}
