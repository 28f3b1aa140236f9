namespace Iom4AcquisitionRCW
{
    /// <summary>
    /// This enum defines the possible errors which could occur during EDX Calibration
    /// </summary>
    public enum enObjectModelEdxCalibrationErrorCodes : System.Int32
    {
        /// <summary>
        /// Not enough Peaks were found to perform calibration
        /// </summary>
        E_NOT_ENOUGH_PEAKS = unchecked((System.Int32)0x80040300),

        /// <summary>
        /// Dead time is too high
        /// </summary>
        E_HIGH_DEAD_TIME = unchecked((System.Int32)0x80040301),

        /// <summary>
        /// OCR is too low
        /// </summary>
        E_LOW_OCR = unchecked((System.Int32)0x80040302),

        /// <summary>
        /// Calibration could not be found
        /// </summary>
        E_CALIBRATION_DOES_NOT_EXIST = unchecked((System.Int32)0x80040303),
    }
}
