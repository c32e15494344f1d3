using System;
using UnityEngine;

/// <summary>
/// Moves transform.localPosition.y from its value at Add (or From) to the target.
/// </summary>
public class TweenY : Tween
{
    float from;
    float to;

    public static TweenY Add(GameObject g, float duration, float to)
    {
        TweenY t = g.AddComponent<TweenY>();
        t.duration = duration;
        t.from = g.transform.localPosition.y;
        t.to = to;
        return t;
    }

    public TweenY From(float y)
    {
        from = y;
        uiTools.setLocalPositionY(gameObject, y);
        return this;
    }

    protected override void Apply(float progress)
    {
        uiTools.setLocalPositionY(gameObject, from + (to - from) * progress);
    }
}

/// <summary>
/// Only waits its duration, then completes.
/// </summary>
public class TweenNull : Tween
{
    public static TweenNull Add(GameObject g, float duration)
    {
        TweenNull t = g.AddComponent<TweenNull>();
        t.duration = duration;
        return t;
    }

    protected override void Apply(float progress)
    {
    }
}

/// <summary>
/// Calls UpdateCallback each frame with the eased value running from 0 to the target.
/// </summary>
public class TweenUpdate : Tween
{
    float to;
    public event Action<float> UpdateCallback;

    public static TweenUpdate Add(GameObject g, float duration, float to)
    {
        TweenUpdate t = g.AddComponent<TweenUpdate>();
        t.duration = duration;
        t.to = to;
        return t;
    }

    protected override void Apply(float progress)
    {
        if (UpdateCallback != null)
            UpdateCallback(to * progress);
    }
}
