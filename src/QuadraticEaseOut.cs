public class QuadraticEaseOut : Easings {
    public override float Calculate(float t, float b, float c, float d) {
        // t /= d turns time into a 0..1 fraction; the curve starts fast and slows to rest at b + c
        // when t equals d.
        return -c * (t /= d) * (t - 2) + b;
    }
}
