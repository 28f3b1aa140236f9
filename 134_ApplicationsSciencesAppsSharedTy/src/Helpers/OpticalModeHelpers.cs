using Rendario.Applications.Common.CalibrationsAccess;
using Rendario.SharedObjects;

namespace Applications.SciencesAppsShared.Types.Helpers
{
    /// <summary>
    /// Tells whether optics in a high magnification sub-mode suit a preset: a preset that filters
    /// its optical modes works in the SA range alone, one that does not accepts every sub-mode.
    /// </summary>
    public static class OpticalModeHelpers
    {
        public static bool IsOpticalModeCompatible(HighMagnificationSubMode subMode, OpticalModeFilter filter)
        {
            return filter == OpticalModeFilter.All || subMode == HighMagnificationSubMode.SA;
        }
    }
}
