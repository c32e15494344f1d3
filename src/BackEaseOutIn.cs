/// <summary>
/// Eases out over the first half from b to b+c/2, then eases in from b+c/2 to b+c.
/// </summary>
public class BackEaseOutIn : Easings {
    public float s = 1.70158f;

    public BackEaseOutIn() { }

    public BackEaseOutIn(float s) {
        this.s = s;
    }

    public override float Calculate(float t, float b, float c, float d) {
        
        // Each branch maps its half of d onto 0..1, and both branches give b+c/2 at t=d/2.
        if (t < d / 2f) {
            return c / 2 * ((t = t * 2 / d - 1) * t * ((s + 1) * t + s) + 1) + b;
        } else {
            return c / 2 * (t = (t * 2 - d) / d) * t * ((s + 1) * t - s) + (b + c / 2);
        }
    }
}
