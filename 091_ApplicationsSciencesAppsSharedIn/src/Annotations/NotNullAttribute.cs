using System;

namespace Applications.SciencesAppsShared.InfrastructureWpf.Annotations
{
    /// <summary>
    /// Marks a value that is never null, for code analysis; it changes nothing at run time.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter | AttributeTargets.Property |
                    AttributeTargets.Delegate | AttributeTargets.Field | AttributeTargets.Event)]
    public sealed class NotNullAttribute : Attribute
    {
    }
}
