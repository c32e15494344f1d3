/*
 * Linear easing that returns b plus c scaled by the elapsed fraction t/d.
 */
using UnityEngine;

public static class Linear
{
    public static readonly Easings EaseNone = new LinearEaseNone();
}

public class LinearEaseNone : Easings
{
    public override float Calculate(float t, float b, float c, float d)
    {
        return c * t / d + b;
    }
}
