// Stands in for the NotNull code-analysis annotation of the maker's stage location library, which no part holds.
using System;

namespace Rendario.Common.StageLocationBundle.Annotations
{
    /// <summary>
    /// Marks a value that is never null, for code analysis; it changes nothing at run time.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter | AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class NotNullAttribute : Attribute
    {
    }
}
