/*
 * Translates between platform sight positions and SAL beam types in both directions. The electron
 * case also asks the microscope interface whether an electron beam exists. The ion case asks the
 * sight position which ion positions a move is allowed to. Results therefore depend on the
 * instrument's current state rather than a fixed table, and inputs with no case raise
 * SALException.
 */
using Rendario.Applications.SAL.SharedDataTypes;
using Rendario.Common.Metadata;
using Rendario.XT.Instrument.gen;
using SightPosition = Rendario.XT.Instrument.gen.enSightPosition;

namespace Rendario.Applications.SAL.Infrastructure
{
    using BeamType = Rendario.Common.Metadata.BeamType;

    /// <summary>
    /// Sight position helper methods.
    /// </summary>
    internal static class SightPositionHelper
    {
        /// <summary>
        /// Method returns what beam type it is.
        /// </summary>
        /// <param name="sightPositionType">Platform sight position.</param>
        /// <returns>Beam type for the sight position.</returns>
        public static BeamType GetSALBeamType(SightPosition sightPositionType)
        {
            switch (sightPositionType)
            {
                case SightPosition.enSightPositionElectron:
                    // Reports None instead of Electron when the microscope interface has no
                    // electron beam.
                    return Microscope.GetMicroscopeInterface().Beams.ElectronBeam != null ? BeamType.Electron : BeamType.None;

                // All three ion positions collapse to BeamType.Ion, so the reverse mapping cannot
                // recover which one was used.
                case SightPosition.enSightPositionUpperIon:
                case SightPosition.enSightPositionLowerIon:
                case SightPosition.enSightPositionLongIonColumn:
                    return BeamType.Ion;

                // No sight position stands for the combined view, and GetPlatformSightPosition
                // maps Combined back to it, so that pair round-trips.
                case SightPosition.enSightPositionNone:
                    return BeamType.Combined;

                default:
                    throw new SALException(string.Format("Unsupported beam type '{0}'", sightPositionType.ToString()));
            }
        }

        /// <summary>
        /// sightPosition is dereferenced only in the Ion case, so other beam types do not touch it.
        /// </summary>
        public static SightPosition GetPlatformSightPosition(ISightPosition sightPosition, Rendario.Common.Metadata.BeamType beamType)
        {
            switch (beamType)
            {
                case BeamType.Electron:
                    return SightPosition.enSightPositionElectron;
                // None maps to the electron position. Going back through GetSALBeamType yields
                // Electron or None, depending on whether an electron beam exists.
                case BeamType.None:
                    return SightPosition.enSightPositionElectron;
                case BeamType.Ion:
                    // A non-zero result means the move is allowed. Positions are tried long ion
                    // column first, then lower ion, and upper ion is returned without any check.
                    if (sightPosition.IsMoveToSightPositionAllowed(SightPosition.enSightPositionLongIonColumn) != 0)
                    {
                        return SightPosition.enSightPositionLongIonColumn;
                    }
                    else if (sightPosition.IsMoveToSightPositionAllowed(SightPosition.enSightPositionLowerIon) != 0)
                    {
                        return SightPosition.enSightPositionLowerIon;
                    }
                    else
                    {
                        return SightPosition.enSightPositionUpperIon;
                    }
                case BeamType.Combined:
                    return SightPosition.enSightPositionNone;
                default:
                    throw new SALException(string.Format("No sight position is defined for '{0}'", beamType.ToString()));
            }
        }

    }
}
