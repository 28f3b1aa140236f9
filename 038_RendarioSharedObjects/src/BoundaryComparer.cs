using System;

namespace Rendario.SharedObjects
{
    /// <summary>
    /// Tells whether a value lies within two boundaries, both included.
    /// </summary>
    public static class BoundaryComparer
    {
        public static bool IsWithinBoundary<T>(T value, T lowerBoundary, T upperBoundary) where T : IComparable<T>
        {
            return value.CompareTo(lowerBoundary) >= 0 && value.CompareTo(upperBoundary) <= 0;
        }
    }
}
