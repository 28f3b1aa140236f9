namespace Rendario.SharedObjects
{
    /// <summary>
    /// Dark/gain correction level; None, the default, skips correction, and gain correction never
    /// runs without dark correction.
    /// </summary>
    public enum DarkGainCorrection
    {
        /// <summary>
        /// Do not perform dark/gain correction
        /// </summary>
        None,
        /// <summary>
        /// Do dark correction only
        /// </summary>
        Dark,
        /// <summary>
        /// Do dark and gain correction
        /// </summary>
        DarkGain,

        // Spellings that the grid atlas service's settings conversions use.
        Darkgain = DarkGain,
    }
}
