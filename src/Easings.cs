/// <summary>
/// Base of the easing curves: t time so far, b start value, c change, d duration.
/// </summary>
public abstract class Easings
{
    public abstract float Calculate(float t, float b, float c, float d);
}
