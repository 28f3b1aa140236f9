/*
 * Reads the available presets from the configuration repository on every call. Any preset found
 * there gets the basic stage and image-beam shift corrections, and any other name gets None.
 */
using Applications.SciencesAppsShared.AutoFunctions.BusinessLogic.ReferenceCorrection;
using System;
using System.Collections.Generic;
using System.Linq;
using Applications.SciencesAppsShared.Types.MicroscopeConfig;

namespace Applications.SciencesAppsShared.AutoFunctions.UserInterfaceWpf.Services
{
    /// <summary>
    /// Every preset of the microscope configuration may be calibrated; each gets the basic stage and image-beam shift
    /// corrections.
    /// </summary>
    public class AllowedReferenceCorrections : IAllowedReferenceCorrections
    {
        private readonly IMicroscopeConfigRepository _microscopeConfigRepository;

        public AllowedReferenceCorrections(IMicroscopeConfigRepository microscopeConfigRepository)
        {
            _microscopeConfigRepository = microscopeConfigRepository ?? throw new ArgumentNullException(nameof(microscopeConfigRepository));
        }

        public IEnumerable<string> GetAllowedCorrectionsPresetName()
        {
            // The keys are copied into an array, so callers get a snapshot of the presets that
            // later repository changes do not alter.
            return _microscopeConfigRepository.GetAvailablePresets().Keys.ToArray();
        }

        public ReferenceCorrectionType GetCorrectionType(string presetName)
        {
            // Names are matched with default string equality, which is case-sensitive; a name that
            // differs only in case gets None.
            return GetAllowedCorrectionsPresetName().Contains(presetName)
                ? ReferenceCorrectionType.BasicStage | ReferenceCorrectionType.BasicImageBeamShift
                : ReferenceCorrectionType.None;
        }
    }
}
