/*
 * Builds the infrared beam from the configuration's infrared beam settings and the object model
 * path "Instrument.Beams.InfraredBeam", and returns the concrete object together with its
 * SalLogger.Wrap interface. Any exception during creation is logged and turned into a null result,
 * so callers must treat null as the beam being unavailable.
 */
using Rendario.Applications.SAL.Beams;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Beams
{
    internal class InfraredBeamSource
    {
        #region methods

        public static CreateBeamData<InfraredBeam, IInfraredBeam> CreateBeam(ISALConfiguration configuration, ISessionInformation sessionInfo)
        {
            try
            {
                
                IBeamSettings ionBeamSettings = configuration.BeamSettingsCollection[Rendario.Common.Metadata.BeamType.eitbInfrared];
                InfraredBeam infraredBeam = new InfraredBeam(sessionInfo, ionBeamSettings, "Instrument.Beams.InfraredBeam");
                IInfraredBeam infraredBeamInterface = SalLogger.Wrap<IInfraredBeam>(infraredBeam);
                return new CreateBeamData<InfraredBeam, IInfraredBeam>(infraredBeam, infraredBeamInterface);
                
            }
            catch (System.Exception e)
            {
                SalLogger.LogException(e, "InfraredBeam not available: " + e.Message);
                return null;
            }
        }

        #endregion
    }
}
