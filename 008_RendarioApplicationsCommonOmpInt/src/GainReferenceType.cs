namespace Rendario.Applications.Common.Omp.Interface
{
    /// <summary>
    /// The numeric values are explicit, so renumbering a member changes what any stored or
    /// exchanged value means. Zero, the default for an unassigned value, is NotSpecified.
    /// </summary>
    public enum GainReferenceType
    {
        /// <summary>
        /// Identifies the gain reference type has not been specified.
        /// </summary>
        NotSpecified = 0,

        /// <summary>
        /// Identifies the gain reference is a Post-counting gain reference.
        /// </summary>
        PostCounting = 1,

        /// <summary>
        /// Identifies the gain reference is an Integrating gain reference.
        /// </summary>
        Integrating = 2,

        /// <summary>
        /// Identifies the gain reference is an Normal gain reference.
        /// </summary>
        Normal = 3,

        /// <summary>
        /// Identifies the gain reference is a Noise reduction gain reference.
        /// </summary>
        NoiseReduction = 4
    }
}
