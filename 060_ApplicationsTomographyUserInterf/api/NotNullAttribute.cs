// Added: this assembly's own code-analysis annotation, so that its files which import both the shared types'
// and the WPF infrastructure's annotations name one attribute.
using System;

namespace Applications.Tomography.UserInterfaceWpf
{
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter | AttributeTargets.Property |
                    AttributeTargets.Delegate | AttributeTargets.Field | AttributeTargets.Event)]
    internal sealed class NotNullAttribute : Attribute
    {
    }
}
