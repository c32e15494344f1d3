// Stand-in for Odin Inspector (Sirenix.OdinInspector): the [Button] attribute, which only adds an
// Inspector button for the method.
using System;

namespace Sirenix.OdinInspector
{
    [AttributeUsage(AttributeTargets.Method)]
    public class ButtonAttribute : Attribute
    {
    }
}
