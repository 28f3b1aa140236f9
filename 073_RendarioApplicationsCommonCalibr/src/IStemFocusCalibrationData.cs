using System;

namespace Rendario.Applications.Common.CalibrationsAccess
{
    /// <summary>
    /// The values of a STEM focus calibration.
    /// </summary>
    public interface IStemFocusCalibrationData
    {
        double OpticsValue { get; }

        double CalibratedValue { get; }

        double ConvergenceAngle { get; }

        DateTime CalibrationTime { get; }

        double FocusRatio { get; }
    }
}
