using System;

namespace Rendario.Applications.SAL.Infrastructure
{
    /// <summary>
    /// Class for comparing a value with a provided logical limits
    /// </summary>
    /// <typeparam name="T">The type of the values to check</typeparam>
    public partial class BoundsChecker<T> where T : IComparable
    {
        /// <summary>
        /// Both fields are fixed by the constructor; the checker only reads them.
        /// </summary>
        T valueOfInterest;
        Limits<T> limits;

        /// <summary>
        /// constructor for the method
        /// </summary>
        /// <param name="value">The value to be checked to determine if it is outside of the logical limits. This value cannot be null.</param>
        /// <param name="limits">Logical limits to check the value with. This value cannot be null.</param>
        public BoundsChecker(T value, Limits<T> limits)
        {
            valueOfInterest = value;
            this.limits = limits;
        }

        /// <summary>
        /// Used if this method thinks the value is not within the logical limits given. Value cannot be null. 
        /// </summary>
        /// <returns> if the value is outside the logical limits </returns>
        public bool IsOutsideLogicalLimits()
        {
            //value cannot be null
            return !isValueNull() && !IsWithinLogicalLimits();
        }

        /// <summary>
        /// Returns true or false depending on whether the method considers the value to be null or not.
        /// </summary>
        /// <returns>true if any of the values are null, false if they are all not null</returns>
        public bool isValueNull()
        {
            // For value types, comparing with null is always false, so this check only matters
            // when T is a reference type.
            if (valueOfInterest == null || limits.Max == null || limits.Min == null)
            {
                // A missing limit or value means nothing is judged, and IsOutsideLogicalLimits
                // then reports false.
                return true;
            }
            return false;
        }
    }
}
