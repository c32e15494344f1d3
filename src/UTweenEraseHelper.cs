using System.Collections.Generic;

public enum UTweenEaseType
{
    QuadraticOut
}

public static class UTweenEraseHelper
{
    static readonly Dictionary<UTweenEaseType, Easings> easings = new Dictionary<UTweenEaseType, Easings>
    {
        { UTweenEaseType.QuadraticOut, new QuadraticEaseOut() },
    };

    /// <summary>
    /// The shared curve for the type; the curves hold no state.
    /// </summary>
    public static Easings GetErasings(UTweenEaseType type)
    {
        return easings[type];
    }
}
