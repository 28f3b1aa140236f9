namespace Rendario.SharedObjects
{
    /// <summary>
    /// Values are set explicitly because numbering 0 to 3 is relied on by stored values.
    /// </summary>
    public enum IlluminationMode
    {
        /// <summary>
        /// Parallel Illumination Mode
        /// All C1 and C2 lenses are configured for parallel mode.
        /// </summary>
        Parallel = 0,

        /// <summary>
        /// Probe Illumination Mode
        /// All beam anode and C1 lens settings converge to a small spot.
        /// </summary>
        Probe = 1,

        /// <summary>
        /// C2 lens is off.
        /// </summary>
        C2Off = 2,

        /// <summary>
        /// C3 lens is off.
        /// </summary>
        C3Off = 3,

        Normal = 4,

        Micro = 5,

        HighDispersionHdf = 6,

        LowDispersionLdf = 7
    }
}
