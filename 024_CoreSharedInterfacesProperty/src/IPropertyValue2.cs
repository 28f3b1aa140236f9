/*
 * Extends that property contract with one extra settable Label string.
 */
namespace Core.Shared.Interfaces.Property
{
    public interface IPropertyValue2 : IPropertyValue
    {
        string Label { get; set; }
    }
}
