namespace Iom4AcquisitionRCW
{
    /// <summary>
    /// Indicates the energy of calibration activation which must be elemental EDX transition.
    /// </summary>
    public enum TransitionEnergy
    {
        /// <summary>
        /// The energy is absorption edge K.
        /// </summary>
        TransitionEnergy_K,
        /// <summary>
        /// The energy is absorption edge L.
        /// </summary>
        TransitionEnergy_L, 
        /// <summary>
        /// The energy is absorption edge M.
        /// </summary>
        TransitionEnergy_M
    }
}
