/// <summary>
/// Eases from b at t=0 to b+c at t=d, first dipping below b by about 10% of c at the default s.
/// </summary>
public class BackEaseIn : Easings {
    public float s = 1.70158f;

    public BackEaseIn() { }

    public BackEaseIn(float s) {
        this.s = s;
    }

    public override float Calculate(float t, float b, float c, float d) {
        return c * (t /= d) * t * ((s + 1) * t - s) + b;
    }
}
