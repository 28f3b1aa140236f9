// Stand-in for Quantity of the outside Rendario.Common.Quantities library: a physical value kept in SI units with its dimension.
using System;
using System.Globalization;
using Rendario.Common.Quantities.DimensionDescriptors;
using Rendario.Common.Types;

namespace Rendario.Common.Quantities
{
    [Serializable]
    public abstract class Quantity : IComparable, IComparable<Quantity>, IFormattable
    {
        protected Quantity(double value)
        {
            Value = value;
        }

        /// <summary>
        /// The value in SI units (metres, seconds, volts, radians, fractions, ...).
        /// </summary>
        public double Value { get; private set; }

        /// <summary>
        /// The dimension of this quantity.
        /// </summary>
        public abstract DimensionDescriptor Unit { get; }

        internal void SetValue(double value)
        {
            Value = value;
        }

        /// <summary>The value in SI units.</summary>
        public double GetValue()
        {
            return Value;
        }

        public double GetValue(SIPrefix prefix)
        {
            return Value / prefix.Factor();
        }

        public static bool IsNullOrNaN(Quantity quantity)
        {
            return quantity is null || double.IsNaN(quantity.Value);
        }

        public int CompareTo(Quantity other)
        {
            if (other is null)
            {
                return 1;
            }

            if (other.GetType() != GetType())
            {
                throw new ArgumentException($"A {GetType().Name} cannot be compared with a {other.GetType().Name}.", nameof(other));
            }

            return Value.CompareTo(other.Value);
        }


        /// <summary>
        /// Compares with the other quantity after rounding both values to the given number of
        /// decimals, so values that differ only beyond them count as equal.
        /// </summary>
        public int CompareTo(int decimals, Quantity other)
        {
            if (other is null)
            {
                return 1;
            }

            return Math.Round(Value, decimals).CompareTo(Math.Round(other.Value, decimals));
        }

        /// <summary>
        /// Compares with the other quantity after rounding both values to the given number of
        /// significant digits (of the larger of the two), so values that differ only beyond them count as equal.
        /// </summary>
        public int CompareRoundedSignificantDigits(Quantity other, int digits)
        {
            if (other is null)
            {
                return 1;
            }

            double largest = Math.Max(Math.Abs(Value), Math.Abs(other.Value));
            if (largest == 0)
            {
                return 0;
            }

            int decimals = digits - 1 - (int)Math.Floor(Math.Log10(largest));
            double scale = Math.Pow(10, decimals);
            return Math.Round(Value * scale).CompareTo(Math.Round(other.Value * scale));
        }

        public int CompareTo(object obj)
        {
            if (obj is null)
            {
                return 1;
            }

            if (!(obj is Quantity other))
            {
                throw new ArgumentException($"A {GetType().Name} cannot be compared with a {obj.GetType().Name}.", nameof(obj));
            }

            return CompareTo(other);
        }

        public override bool Equals(object obj)
        {
            return obj is Quantity other && other.GetType() == GetType() && Value.Equals(other.Value);
        }

        public override int GetHashCode()
        {
            return GetType().GetHashCode() ^ Value.GetHashCode();
        }

        public override string ToString()
        {
            return ToString(null, CultureInfo.CurrentCulture);
        }

        public string ToString(string format)
        {
            return ToString(format, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Writes the value with the SI prefix that brings it between 1 and 1000, e.g. "1.5 mm".
        /// </summary>
        public virtual string ToString(string format, IFormatProvider formatProvider)
        {
            SIPrefix prefix = BestPrefix(Value);
            return (Value / prefix.Factor()).ToString(format, formatProvider) + " " + prefix.Symbol() + Unit.Symbol;
        }

        private static SIPrefix BestPrefix(double value)
        {
            double magnitude = Math.Abs(value);
            if (magnitude == 0.0 || double.IsNaN(magnitude) || double.IsInfinity(magnitude))
            {
                return SIPrefix.None;
            }

            SIPrefix[] prefixes = { SIPrefix.giga, SIPrefix.mega, SIPrefix.kilo, SIPrefix.None, SIPrefix.milli, SIPrefix.micro, SIPrefix.nano, SIPrefix.pico };
            foreach (SIPrefix prefix in prefixes)
            {
                if (magnitude >= prefix.Factor())
                {
                    return prefix;
                }
            }

            return SIPrefix.pico;
        }

        public static implicit operator double(Quantity quantity)
        {
            return quantity.Value;
        }

        public static bool operator <(Quantity left, Quantity right)
        {
            return left.CompareTo(right) < 0;
        }

        public static bool operator >(Quantity left, Quantity right)
        {
            return left.CompareTo(right) > 0;
        }

        public static bool operator <=(Quantity left, Quantity right)
        {
            return left.CompareTo(right) <= 0;
        }

        public static bool operator >=(Quantity left, Quantity right)
        {
            return left.CompareTo(right) >= 0;
        }
    }
}
