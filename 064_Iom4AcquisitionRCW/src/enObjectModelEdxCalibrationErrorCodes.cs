namespace Iom4AcquisitionRCW
{
    /// <summary>
    /// Error codes raised by COM server when calibration fails
    /// </summary>
    public enum enObjectModelEdxCalibrationErrorCodes
    {
        /// <summary>
        /// Calibration failed becausefew detected peaks
        /// </summary>
        E_NOT_ENOUGH_PEAKS = -2147220736, // 0x80040300,
        /// <summary>
        /// Calibration failed because requested throughput value 
        /// could not be achieved i.e. dead time was higher than it
        /// was possible to achieve and still meet requirements for 
        /// resolution/throghput
        /// </summary>
        E_HIGH_DEAD_TIME = -2147220735, // 0x80040301,
        /// <summary>
        /// No old calibration exists after calibration was reseted
        /// </summary>
        E_CALIBRATION_DOES_NOT_EXIST = -2147220734  // 0x80040302,
    }
}
