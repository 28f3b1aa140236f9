namespace Rendario.Applications.Common.CalibrationsAccess
{
    /// <summary>
    /// Autofocus calibration type
    /// </summary>
    public enum AutoFocusCalibrationType
    {
        /// <summary>
        /// Focus calibration (focus, astigmatism, reference tilts)
        /// </summary>
        FocusCalibration,
        
        /// <summary>
        /// Z component calibration
        /// </summary>
        EucentricCalibration,

        // Other spellings that callers use for the same calibrations.
        PureFocus = FocusCalibration,
        EucentricCorrection = EucentricCalibration
    }
}
