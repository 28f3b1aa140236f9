// Stand-in for QuantityDimensionCache of the outside Rendario.Common.Quantities library: makes a quantity of a dimension from an SI value.
using System;

namespace Rendario.Common.Quantities.DimensionDescriptors
{
    public static class QuantityDimensionCache
    {
        /// <summary>
        /// A quantity of the dimension <paramref name="unit"/> that holds <paramref name="value"/> SI units.
        /// </summary>
        public static Quantity QuantityFrom(DimensionDescriptor unit, double value)
        {
            if (unit == null)
            {
                throw new ArgumentNullException(nameof(unit));
            }

            var quantity = (Quantity)Activator.CreateInstance(unit.QuantityType);
            quantity.SetValue(value);
            return quantity;
        }
    }
}
