// Limits of the microscope access layer that no part holds: the lowest and highest value a setting accepts.
using System.Collections.Generic;

namespace Rendario.Applications.SAL
{
    public class Limits<T>
    {
        public Limits(T min, T max)
        {
            Min = min;
            Max = max;
        }

        public T Min { get; }

        public T Max { get; }

        /// <summary>The same limits as the quantities library's type, which callers that use that library name.</summary>
        public static implicit operator Rendario.Common.Quantities.Limits<T>(Limits<T> limits)
        {
            return limits == null ? null : new Rendario.Common.Quantities.Limits<T>(limits.Min, limits.Max);
        }

        public override bool Equals(object obj)
        {
            return obj is Limits<T> other && EqualityComparer<T>.Default.Equals(Min, other.Min) && EqualityComparer<T>.Default.Equals(Max, other.Max);
        }

        public override int GetHashCode()
        {
            return (EqualityComparer<T>.Default.GetHashCode(Min) * 397) ^ EqualityComparer<T>.Default.GetHashCode(Max);
        }
    }
}
