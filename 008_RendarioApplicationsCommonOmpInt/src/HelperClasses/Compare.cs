using Rendario.SharedObjects;

namespace Rendario.Applications.Common.Omp.Interface.HelperClasses
{
    /// <summary>
    /// Compares measured values within the tolerance of <see cref="RangeComparer"/>.
    /// </summary>
    public static class Compare
    {
        /// <summary>
        /// -1, 0 or 1 as first lies below, at or above second.
        /// </summary>
        public static int Double(double first, double second)
        {
            return RangeComparer.Compare(first, second);
        }
    }
}
