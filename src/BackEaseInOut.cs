/// <summary>
/// Eases from b to b+c over d and passes b+c/2 at t=d/2, overshooting slightly before the start and
/// past the end.
/// </summary>
public class BackEaseInOut : Easings {
    public float s = 1.70158f;

    public BackEaseInOut() { }

    public BackEaseInOut(float s) {
        this.s = s;
    }

    public override float Calculate(float t, float b, float c, float d) {
        // Rescales t to the range 0..2, and values below 1 take the ease-in half; s is multiplied
        // by 1.525 in both halves.
        if ((t /= d / 2f) < 1f) {
            return c / 2 * (t * t * (((s * 1.525f) + 1) * t - s * 1.525f)) + b;
        }
        return c / 2f * ((t -= 2) * t * (((s * 1.525f) + 1) * t + s * 1.525f) + 2) + b;
    }
}
