using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace Rendario.Types
{
    /// <summary>
    /// Names the unit in which a property is shown; the name or abbreviation is looked up among the
    /// public static units of the given unit type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public abstract class DisplayUnitAttribute : Attribute
    {
        protected DisplayUnitAttribute(Type unitType, string unitNameOrAbbreviation)
        {
            DisplayUnit = unitType.GetFields(BindingFlags.Public | BindingFlags.Static)
                .Where(field => field.FieldType == unitType)
                .Select(field => field.GetValue(null))
                .FirstOrDefault(unit => unit.ToString() == unitNameOrAbbreviation || string.Equals(UnitName(unit), unitNameOrAbbreviation, StringComparison.OrdinalIgnoreCase));
            if (DisplayUnit == null)
            {
                throw new ArgumentException($"'{unitNameOrAbbreviation}' is no {unitType.Name}.", nameof(unitNameOrAbbreviation));
            }
        }

        /// <summary>
        /// The unit found for the name.
        /// </summary>
        public object DisplayUnit { get; }

        /// <summary>
        /// The display unit attribute of the property that the context describes, or null.
        /// </summary>
        public static DisplayUnitAttribute GetDisplayUnit(ITypeDescriptorContext context)
        {
            return context?.PropertyDescriptor?.Attributes.OfType<DisplayUnitAttribute>().FirstOrDefault();
        }

        private static string UnitName(object unit)
        {
            return unit.GetType().GetProperty("Name")?.GetValue(unit, null) as string;
        }
    }
}
