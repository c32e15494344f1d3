using System;

namespace ZALVALIX
{
    /// <summary>
    /// Marks a field as shown but not editable in the inspector.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class ReadOnlyAttribute : Attribute
    {
    }
}
