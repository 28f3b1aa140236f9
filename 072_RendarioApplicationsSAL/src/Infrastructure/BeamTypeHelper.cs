using RendarioMeta = Rendario.Common.Metadata;
using RendarioGen = Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Infrastructure
{
    /// <summary>
    /// Helper class for <see cref="BeamType">BeamType</see>.
    /// </summary>
    public static class BeamTypeHelper
    {
        /// <summary>
        /// Gets the SAL beam type from the platform beam type.
        /// </summary>
        /// <param name="beamType">Instance of Platform's <see cref="RendarioGen.enDBBeamType">enDBBeamType</see> type, which defines the beam type to use.</param>
        /// <returns>SAL beam type.</returns>
        public static RendarioMeta.BeamType GetSALBeamType(RendarioGen.enDBBeamType beamType)
        {
            // The platform values that are not listed here throw instead of being mapped to a
            // default.
            switch (beamType)
            {
                case RendarioGen.enDBBeamType.dbbtElectron:
                    return RendarioMeta.BeamType.Electron;
                case RendarioGen.enDBBeamType.dbbtGas:
                    return RendarioMeta.BeamType.Gas;
                case RendarioGen.enDBBeamType.dbbtIon:
                    return RendarioMeta.BeamType.Ion;
                case RendarioGen.enDBBeamType.dbbtExternal:
                    return RendarioMeta.BeamType.External;
                case RendarioGen.enDBBeamType.dbbtOptical:
                    return RendarioMeta.BeamType.Optical;
                default:
                    // Any enDBBeamType value without a SAL counterpart ends up here.
                    throw new SALException(string.Format("Unsupported beam type '{0}'", beamType.ToString()));
            }
        }

        /// <summary>
        /// Gets the platform beam type from the SAL beam type.
        /// </summary>
        /// <param name="beamType">Instance of SAL <see cref="BeamType">BeamType</see> type, which defines the beam type to use.</param>
        /// <returns>Platform beam type.</returns>
        public static RendarioGen.enDBBeamType GetPlatformBeamType(RendarioMeta.BeamType beamType)
        {
            // This switch must stay the exact inverse of GetSALBeamType so that a round trip gives
            // back the starting value.
            switch (beamType)
            {
                case RendarioMeta.BeamType.Electron:
                    return RendarioGen.enDBBeamType.dbbtElectron;
                case RendarioMeta.BeamType.Gas:
                    return RendarioGen.enDBBeamType.dbbtGas;
                case RendarioMeta.BeamType.Ion:
                    return RendarioGen.enDBBeamType.dbbtIon;
                case RendarioMeta.BeamType.External:
                    return RendarioGen.enDBBeamType.dbbtExternal;
                case RendarioMeta.BeamType.Optical:
                    return RendarioGen.enDBBeamType.dbbtOptical;
                default:
                    // Any SAL BeamType added later without a case here throws at runtime.
                    throw new SALException(string.Format("No beam type for imaging source '{0}'", beamType.ToString()));
            }
        }
    }
}
