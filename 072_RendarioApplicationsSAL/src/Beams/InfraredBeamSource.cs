/*
 * Builds the infrared laser beam from its configured settings at object path
 * "Instrument.Beams.InfraredBeam" and pairs it with a logging wrapper. Any failure, including
 * missing settings, is logged and gives a null result, so callers must check for null.
 */
using Rendario.Applications.SAL.Infrastructure;
using System;

namespace Rendario.Applications.SAL.Beams
{
    internal class InfraredBeamSource
    {
        public static CreateBeamData<InfraredBeam, IInfraredBeam> CreateBeam(ISALConfiguration configuration,
            ISessionInformation sessionInfo)
        {
            try
            {
                var beamSettings = configuration.BeamSettingsCollection[(Rendario.Common.Metadata.BeamType)BeamType.InfraredLaser];
                var iBeamInstance = new InfraredBeam(sessionInfo, beamSettings, "Instrument.Beams.InfraredBeam");
                var iBeamInstanceWithLogging = SalLogger.Wrap<IInfraredBeam>(iBeamInstance);
                return new CreateBeamData<InfraredBeam, IInfraredBeam>(iBeamInstance, iBeamInstanceWithLogging);
            }
            catch (Exception e)
            {
                SalLogger.LogException(e, "InfraredBeam not available: " + e.Message);
                return null;
            }
        }
    }
}
