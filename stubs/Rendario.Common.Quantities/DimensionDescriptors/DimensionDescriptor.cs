// Stand-in for the dimension descriptor of the outside Rendario.Common.Quantities library: the SI unit of one kind of quantity.
using System;

namespace Rendario.Common.Quantities.DimensionDescriptors
{
    public sealed class DimensionDescriptor
    {
        public DimensionDescriptor(string symbol, Type quantityType)
        {
            Symbol = symbol;
            QuantityType = quantityType;
        }

        /// <summary>
        /// The SI unit symbol, e.g. "m".
        /// </summary>
        public string Symbol { get; }

        /// <summary>
        /// The quantity class of this dimension, e.g. Length.
        /// </summary>
        public Type QuantityType { get; }

        public override string ToString()
        {
            return Symbol;
        }
    }
}
