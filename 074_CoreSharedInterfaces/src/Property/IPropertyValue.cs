/*
 * Defines a property value made of a name, description, group, type and value, a variant that adds
 * a label, and the set of value types.
 */
namespace Core.Shared.Interfaces.Property
{
    public interface IPropertyValue
    {
        string Name { get; set; }
        string Description { get; set; }
        string Group { get; set; }
        PropertyType Type { get; set; }
        object Value { get; set; }
    }

    public interface IPropertyValue2 : IPropertyValue
    {
        string Label { get; set; }
    }

    public enum PropertyType
    {
        Integer,
        Float,
        String,
        Enum,
        DateTime,
        Boolean,
        Json
    }
}
