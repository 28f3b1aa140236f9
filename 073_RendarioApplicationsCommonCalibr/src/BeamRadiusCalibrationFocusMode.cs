namespace Rendario.Applications.Common.CalibrationsAccess
{
    /// <summary>
    /// Focus modes used by beam radius calibration
    /// </summary>
    public enum BeamRadiusCalibrationFocusMode
    {
        /// <summary>
        /// Overfocus
        /// </summary>
        OverFocus,
        /// <summary>
        /// Underfocus
        /// </summary>
        UnderFocus
    }
}
