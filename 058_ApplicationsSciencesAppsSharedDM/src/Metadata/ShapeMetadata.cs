/*
 * Base for shape metadata that pairs a type string with a value.
 */
using System.Diagnostics.CodeAnalysis;

namespace Applications.SciencesAppsShared.DMP.BusinessLogic.Metadata;

[ExcludeFromCodeCoverage]
public abstract class ShapeMetadata
{
    /// <summary>
    /// Only derived classes can construct it, and both values are fixed afterwards.
    /// </summary>
    protected ShapeMetadata( string type, object value )
    {
        Type = type;
        Value = value;
    }

    public string Type { get; }
    public object Value { get; }
}
