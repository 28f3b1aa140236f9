using System;

namespace Applications.SciencesAppsShared.AutoFunctions.BusinessLogic.ReferenceCorrection
{
    /// <summary>
    /// The reference corrections that a preset can be calibrated for; several can run in one calibration.
    /// </summary>
    [Flags]
    public enum ReferenceCorrectionType
    {
        None = 0,
        BasicStage = 1,
        BasicImageBeamShift = 2,
        StageToImageBeamShift = 4
    }
}
