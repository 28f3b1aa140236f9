/*
 * Reads and writes the Position of a line mode settings object by casting the underlying
 * object-model object to ILineModeSettings on each call. An object of another type therefore fails
 * with InvalidCastException at first use rather than at construction.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Beams
{
    internal class OMObjectBeamLineModeSettings : ObjectModelObject
    {
        public OMObjectBeamLineModeSettings(ISessionInformation sessionInfo, string beamLineModeSettingsObjectName)
            : base(sessionInfo, beamLineModeSettingsObjectName)
        {
        }

        public double GetPosition()
        {
            var server = (ILineModeSettings)OMObject;
            return server.Position;
        }

        public void SetPosition(double position)
        {
            var server = (ILineModeSettings)OMObject;
            server.Position = position;
        }
    }
}
