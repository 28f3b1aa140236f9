using System;
namespace Rendario.SharedObjects
{
    /// <summary>
    /// Order of PhysicalValueFormat enum value NOTE: used for indexing. Do not reorder.
    /// </summary>
    public enum PhysicalValueFormat
    {
        /// <summary>
        /// The numeric value is used as an index, so positions must stay fixed.
        /// </summary>
        SI = 0,
        Scientific,
        /// <summary>
        /// Obsolete values stay in place to keep later indices unchanged; they give warnings, not
        /// errors.
        /// </summary>
        [Obsolete("Not valid for releases >= 3.1.1", false)]ScientificUsingPrecision,
        [Obsolete("Not valid for releases >= 3.1.1", false)]SIUsingPrecision,
        [Obsolete("Not valid for releases >= 3.1.1", false)]SIUsingPrecisionAndMaximumMagnitude,
        [Obsolete("Not valid for releases >= 3.1.1", false)]SIUsingSignificantDigits,
        [Obsolete("Not valid for releases >= 3.1.1", false)]SIUsingExponent
    }

}
