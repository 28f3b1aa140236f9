/*
 * Converts between platform sight positions and SAL beam types in both directions. The mapping is
 * not symmetric: several sight positions lead to SEM, while SEM converts back only to S3, and two
 * beam types share the Beam1 sight position.
 */
using Rendario.Common.Metadata;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Infrastructure
{
    static class SightPositionHelper
    {
        /// <summary>
        /// Maps Beam1 to IEBeam, S12, S23 and S3 to SEM, and Cold to FIB; any other position throws
        /// SALException naming the value.
        /// </summary>
        public static BeamType GetSALBeamType(enSightPosition sightPositionType)
        {
            BeamType beamType;
            switch (sightPositionType)
            {
                case enSightPosition.enSightPosition_Beam1:
                    {
                        beamType = BeamType.BeamType_IEBeam;
                        break;
                    }
                // Three sight positions share one beam type, so converting S12 to SEM and back
                // gives S3, not S12.
                case enSightPosition.enSightPosition_S12:
                case enSightPosition.enSightPosition_S23:
                case enSightPosition.enSightPosition_S3:
                    {
                        beamType = BeamType.BeamType_SEM;
                        break;
                    }
                case enSightPosition.enSightPosition_Cold:
                    {
                        beamType = BeamType.BeamType_FIB;
                        break;
                    }
                // Every sight position not listed above ends here with an exception.
                default:
                    {
                        throw new SALException(string.Format("Unsupported beam type '{0}'", sightPositionType));
                    }
            }

            return beamType;
        }

        /// <summary>
        /// Only beamType decides the result; IEBeam and Beam1 both give Beam1, SEM gives S3 and FIB
        /// gives Cold, and any other beam type throws SALException.
        /// </summary>
        public static enSightPosition GetPlatformSightPosition(ISightPosition sightPosition, BeamType beamType)
        {
            enSightPosition xTSightPosition;
            switch (beamType)
            {
                case BeamType.BeamType_IEBeam:
                    {
                        xTSightPosition = enSightPosition.enSightPosition_Beam1;
                        break;
                    }
                // IEBeam and Beam1 both map to the Beam1 sight position, so Beam1 converted back
                // becomes IEBeam.
                case BeamType.BeamType_Beam1:
                    {
                        xTSightPosition = enSightPosition.enSightPosition_Beam1;
                        break;
                    }
                // S3 is the single sight position returned for SEM.
                case BeamType.BeamType_SEM:
                    {
                        xTSightPosition = enSightPosition.enSightPosition_S3;
                        break;
                    }
                case BeamType.BeamType_FIB:
                    {
                        xTSightPosition = enSightPosition.enSightPosition_Cold;
                        break;
                    }
                default:
                    {
                        throw new SALException(string.Format("No sight position is defined for '{0}'", beamType));
                    }
            }

            return xTSightPosition;
        }
    }
}
