using System;

namespace Applications.SciencesAppsShared.InfrastructureWpf.Annotations
{
    /// <summary>
    /// Marks a value that may be null, for code analysis; it changes nothing at run time.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter | AttributeTargets.Property |
                    AttributeTargets.Delegate | AttributeTargets.Field | AttributeTargets.Event)]
    public sealed class CanBeNullAttribute : Attribute
    {
    }
}
