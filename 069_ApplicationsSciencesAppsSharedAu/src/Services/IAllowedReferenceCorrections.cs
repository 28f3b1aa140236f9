using Applications.SciencesAppsShared.AutoFunctions.BusinessLogic.ReferenceCorrection;
using System.Collections.Generic;

namespace Applications.SciencesAppsShared.AutoFunctions.UserInterfaceWpf.Services
{
    /// <summary>
    /// The presets that may be calibrated for a reference correction, and the corrections each one gets.
    /// </summary>
    public interface IAllowedReferenceCorrections
    {
        IEnumerable<string> GetAllowedCorrectionsPresetName();

        ReferenceCorrectionType GetCorrectionType(string presetName);
    }
}
