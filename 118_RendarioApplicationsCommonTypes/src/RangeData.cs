using System;

namespace Rendario.Applications.Common.Types
{
    /// <summary>
    /// The range from a minimum to a maximum value, both included.
    /// </summary>
    [Serializable]
    public struct RangeData<T> where T : IComparable<T>
    {
        public RangeData(T minValue, T maxValue)
        {
            Minimum = minValue;
            Maximum = maxValue;
        }

        public T Minimum { get; }

        public T Maximum { get; }

        public bool ContainsValue(T value)
        {
            return value.CompareTo(Minimum) >= 0 && value.CompareTo(Maximum) <= 0;
        }
    }
}
