using Rendario.Common.Metadata;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Infrastructure
{
    /// <summary>
    /// Helper class to convert between the Scanning Abstraction Layer(SAL) and the xT Platform for the BeamType enumartions.
    /// </summary>
    public static class BeamTypeHelper
    {
        /// <summary>Gets the SAL beam type.</summary>
        /// <param name="beamType">The beam type.</param>
        /// <returns>The BeamType of the SAL.</returns>
        public static BeamType GetSALBeamType(enDBBeamType beamType)
        {
            // The platform's undefined beam type maps to Unknown, and the reverse method maps
            // Unknown back to it, so the pair round-trips.
            BeamType type;
            switch (beamType)
            {
                case enDBBeamType.enDBBeamTypeElectron:
                    type = BeamType.Electron;
                    break;
                case enDBBeamType.enDBBeamTypeIon:
                    type = BeamType.Ion;
                    break;
                case enDBBeamType.enDBBeamTypeRaman:
                    type = BeamType.Raman;
                    break;
                case enDBBeamType.enDBBeamTypeXRay:
                    type = BeamType.XRay;
                    break;
                case enDBBeamType.enDBBeamTypeNotDefined:
                    type = BeamType.Unknown;
                    break;
                // Any other platform value, such as one added in a newer platform, raises a
                // SALException instead of returning Unknown.
                default:
                    throw new SALException(string.Format("Unsupported beam type '{0}'", beamType.ToString()));
            }
            return type;
        }

        /// <summary>Gets the type of the platform beam.</summary>
        /// <param name="beamType">The beam type.</param>
        /// <returns>The platform beam DB type.</returns>
        /// <exception cref="SALException"></exception>
        public static enDBBeamType GetPlatformBeamType(BeamType beamType)
        {
            enDBBeamType type;
            switch (beamType)
            {
                case BeamType.Electron:
                    type = enDBBeamType.enDBBeamTypeElectron;
                    break;
                case BeamType.Ion:
                    type = enDBBeamType.enDBBeamTypeIon;
                    break;
                case BeamType.Raman:
                    type = enDBBeamType.enDBBeamTypeRaman;
                    break;
                case BeamType.XRay:
                    type = enDBBeamType.enDBBeamTypeXRay;
                    break;
                case BeamType.Unknown:
                    type = enDBBeamType.enDBBeamTypeNotDefined;
                    break;
                // Reached only by a BeamType value outside the five listed, such as an integer
                // cast to the enum.
                default:
                    throw new SALException(string.Format("No beam type for imaging source '{0}'", beamType.ToString()));
            }
            return type;
        }
    }
}
