using System.Collections.Generic;

namespace Core.Shared.Interfaces.Property
{
    /// <summary>
    /// Matches labeled property values by name alone, case-sensitively, through one shared
    /// instance.
    /// </summary>
    public sealed class PropertyValueNameComparer : IEqualityComparer<IPropertyValue2>
    {
        public static IEqualityComparer<IPropertyValue2> Instance { get; } = new PropertyValueNameComparer();

        public bool Equals(IPropertyValue2 x, IPropertyValue2 y)
        {
            // Returns false if either side is null, even when both are null.
            if (x == null || y == null)
            {
                return false;
            }

            return x.Name == y.Name;
        }

        public int GetHashCode(IPropertyValue2 obj)
        {
            // Throws on a null item or a null Name.
            return obj.Name.GetHashCode();
        }
    }
}
