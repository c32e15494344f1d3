/*
 * Chainable extension methods for configuring tweens, and for pausing or resuming every unfinished
 * tween on a GameObject by turning its component off or on.
 */
using UnityEngine;

public static class FluentSyntax
{
    public static T Delay<T>(this T tween, float delay) where T : Tween
    {
        tween.DelayTime = delay;
        return tween;
    }

    public static T Animate<T>(this T tween, bool animated) where T : Tween
    {
        if (!animated)
            tween.Skip();
        return tween;
    }

    /// <summary>
    /// Runs the callback at once if the tween is disabled and already complete, because it would
    /// never fire OnComplete. Otherwise it waits for completion.
    /// </summary>
    public static T Then<T>(this T tween, Uween.Callback callback) where T : Tween
    {
        if (tween.enabled || !tween.IsComplete)
            tween.OnComplete += callback;
        else
            callback();
        return tween;
    }

    public static void PauseTweens(this GameObject g) => PauseTweens<Tween>(g);

    public static void PauseTweens<T>(this GameObject g) where T : Tween
    {
        foreach (T component in g.GetComponents<T>())
        {
            // Completed tweens are left alone, so resuming never re-enables a tween that has
            // finished.
            if (!component.IsComplete)
                component.enabled = false;
        }
    }

    public static void ResumeTweens(this GameObject g) => ResumeTweens<Tween>(g);

    public static void ResumeTweens<T>(this GameObject g) where T : Tween
    {
        foreach (T component in g.GetComponents<T>())
        {
            if (!component.IsComplete)
                component.enabled = true;
        }
    }
}
