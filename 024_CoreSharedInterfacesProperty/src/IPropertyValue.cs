/*
 * Declares a mutable property contract: name, description, group, a PropertyType and an
 * object-typed value.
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
}
