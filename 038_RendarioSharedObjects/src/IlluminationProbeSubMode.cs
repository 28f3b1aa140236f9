namespace Rendario.SharedObjects
{
    /// <summary>
    /// The explicit values 0 and 1 keep stored settings stable.
    /// </summary>
    public enum IlluminationProbeSubMode
    {
        /// <summary>
        /// CondensorMini mode on.
        /// </summary>
        SmallAngle = 0,
        /// <summary>
        /// CondensorMini mode off.
        /// </summary>
        LargeAngle = 1,

        II = 2,

        Probe = 3,

        // Spellings that the grid atlas service's settings conversions use.
        Smallangle = SmallAngle,
        Largeangle = LargeAngle,
    }
}
