/*
 * Exposes the vertical position of a beam's line mode settings, addressed as "<scanning
 * object>.LineModeSettings", so "X.Scanning" gives "X.Scanning.LineModeSettings". Reads and writes
 * pass straight to OMObjectBeamLineModeSettings with no range checking.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Beams
{
    public class BeamLineModeSettings : IBeamLineModeSettings
    {
        private const string LineModeSettingsObjectModelName = "LineModeSettings";
        private readonly OMObjectBeamLineModeSettings beamLineModeSettings;

        public BeamLineModeSettings(ISessionInformation sessionInfo, string beamScanningObjectName)
        {
            var lineModeSettingsObjectModelName = $"{beamScanningObjectName}.{LineModeSettingsObjectModelName}";
            beamLineModeSettings = new OMObjectBeamLineModeSettings(sessionInfo, lineModeSettingsObjectModelName);
        }

        public double VerticalPosition
        {
            get => beamLineModeSettings.GetPosition();
            set => beamLineModeSettings.SetPosition(value);
        }
    }
}
