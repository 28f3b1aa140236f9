/*
 * Holds the values of one STEM focus calibration and its time; instances are built only inside
 * this assembly, and their properties are set once in the constructor.
 */
using System;

namespace Rendario.Applications.Common.CalibrationsAccess
{
    /// <summary>
    /// Represents data necessary to apply Stem focus calibration
    /// </summary>
    public class StemFocusCalibrationData : IStemFocusCalibrationData
    {
        /// <summary>
        /// The focus ratio is the last constructor argument, although the server returns it first.
        /// </summary>
        internal StemFocusCalibrationData(double opticsValue, double calibratedValue, double convergenceAngle,
            DateTime calibrationTime, double focusRatio)
        {
            OpticsValue = opticsValue;
            CalibratedValue = calibratedValue;
            ConvergenceAngle = convergenceAngle;
            CalibrationTime = calibrationTime;
            FocusRatio = focusRatio;
        }

        public double OpticsValue { get; private set; }
        public double CalibratedValue { get; private set; }
        public double ConvergenceAngle { get; private set; }
        public DateTime CalibrationTime { get; private set; }
        public double FocusRatio { get; private set; }
    }
}
