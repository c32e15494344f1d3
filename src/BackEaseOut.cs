/// <summary>
/// Eases from b at t=0 to b+c at t=d, overshooting past b+c before settling back.
/// </summary>
public class BackEaseOut : Easings {
    public float s = 1.70158f;

    public BackEaseOut() { }

    public BackEaseOut(float s) {
        this.s = s;
    }

    public override float Calculate(float t, float b, float c, float d) {
        return c * ((t = t / d - 1f) * t * ((s + 1) * t + s) + 1) + b;
    }
}
