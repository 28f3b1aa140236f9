/*
 * Translates between mode descriptions and the offline instrument, projection and illumination
 * objects. SetupInstrument sets the projection and probe modes for TEM or STEM and picks the
 * illumination mode from the condenser mode. SetMode applies an Optics or ColumnMode value in four
 * steps and keeps the EFTEM flag in a static field. GetMode later reports that flag, together with
 * modes read back from the three objects. Because the flag is static, all callers in the process
 * share it, and it holds the last value set.
 */
using System.Linq;

using Rendario.Applications.Common.Omp.Interface;
using Rendario.SharedObjects;
using IlluminationMode = Rendario.SharedObjects.IlluminationMode;

namespace Rendario.Applications.Common.Omp.Offline
{
    /// <summary>
    ///     Instruction set for changing the optic modes, etc.
    /// </summary>
    public static class OpticsRulesModel
    {
        /// <summary>
        /// This flag has no counterpart in the objects, so it is the only way GetMode can report
        /// EFTEM. It stays false until SetMode runs.
        /// </summary>
        private static bool _eftemOn;

        /// <summary>
        /// Setups the <paramref name="instrumentMode"/>.
        /// </summary>
        /// <param name="instrumentMode">The instrument mode.</param>
        /// <param name="projection">The projection.</param>
        /// <param name="illumination">The illumination.</param>
        /// <exception cref="OmpException">If unknown instrument mode is given.</exception>
        public static void SetupInstrument(InstrumentMode instrumentMode, IProjection projection, IIllumination illumination)
        {
            switch (instrumentMode)
            {
                case InstrumentMode.TEM:
                    projection.Mode = ProjectionMode.Imaging;
                    illumination.ProbeMode = ProbeMode.Parallel;
                    
                    // For TEM, a mini-condenser gives NanoProbe; any other condenser mode gives
                    // Tem.
                    illumination.IlluminationMode = illumination.CondenserMode == CondenserMode.CondenserMiniCondenser ? Interface.IlluminationMode.NanoProbe : Interface.IlluminationMode.Tem;
                    break;

                case InstrumentMode.STEM:
                    projection.Mode = ProjectionMode.Diffraction;
                    illumination.ProbeMode = ProbeMode.Convergent;
                    // For STEM, a mini-condenser gives Micro; any other condenser mode gives Tem.
                    illumination.IlluminationMode = illumination.CondenserMode == CondenserMode.CondenserMiniCondenser ? Interface.IlluminationMode.Micro : Interface.IlluminationMode.Tem;
                    break;

                default:
                    // Any InstrumentMode value other than TEM or STEM ends up here.
                    throw new OmpException($"Unknown instrument mode: {instrumentMode}");
            }
        }

        internal static void SetMode(Rendario.SharedObjects.Optics optics, Instrument instrument, Projection projection, Illumination illumination)
        {
            // Each step writes its own properties. Note that the optical-mode step also resets the
            // magnification index, so any index set before this call is lost.
            SetOfflineOperatingMode(optics, instrument, projection);
            SetOfflineIlluminationModeAndSubMode(optics, instrument, illumination);
            SetOfflineOpticalMode(optics, projection);
            SetOfflineProbemode(optics, illumination);

            // The flag is stored so that a later GetMode can report it.
            _eftemOn = optics.EFTEMOn;
        }

        internal static void SetMode(ColumnMode mode, Instrument instrument, Projection projection, Illumination illumination)
        {
            var optics = new Rendario.SharedObjects.Optics
            {
                ColumnOperatingMode = mode.ColumnOperatingMode,
                ProjectorMode = mode.ProjectorMode,
                ProbeMode = mode.ProbeMode,
                IlluminationMode = mode.IlluminationMode,
                IlluminationProbeSubMode = mode.IlluminationProbeSubMode,
                EFTEMOn = mode.Eftem
            };
            optics.ProbeMode = mode.ProbeMode;
            // ObjectiveLensMode is copied as well, so that the optical-mode step can choose
            // between Lowmag and Mag.
            optics.ObjectiveLensMode = mode.ObjectiveLensMode;
            SetMode(optics, instrument, projection, illumination);
        }

        internal static ColumnMode GetMode(Instrument instrument, Projection projection, Illumination illumination)
        {
            // Each field maps two ways: STEM gives Stem and anything else Tem; Lowmag gives Lm,
            // else Mag; Ii1 gives II, else Probe. A round trip is not exact. For example, a
            // NanoProbe illumination set by SetMode reads back as Normal.
            return new ColumnMode
            {
                ColumnOperatingMode = instrument.Mode == InstrumentMode.STEM ? ColumnOperatingMode.Stem : ColumnOperatingMode.Tem,
                ObjectiveLensMode = projection.OpticalMode == OpticalMode.Lowmag ? ObjectiveLensMode.Lm : ObjectiveLensMode.Mag,
                ProbeMode = illumination.ProbeMode,
                ProjectorMode = projection.Mode == ProjectionMode.Diffraction ? ProjectorMode.Diffraction : ProjectorMode.Imaging,
                IlluminationProbeSubMode = illumination.C2Crossover == C2CrossoverMode.Ii1 ? IlluminationProbeSubMode.II : IlluminationProbeSubMode.Probe,
                IlluminationMode = ConvertIlluminationMode(illumination),
                Eftem = _eftemOn
            };
        }

        private static IlluminationMode ConvertIlluminationMode(Illumination illumination)
        {
            // The dark-field sub-modes are checked before Micro, so they win over it. Every other
            // illumination mode, including NanoProbe and Tem, maps to Normal.
            if (illumination.CondenserSubMode == CondenserSubMode.DispersiveHighDarkField) return IlluminationMode.HighDispersionHdf;
            if (illumination.CondenserSubMode == CondenserSubMode.DispersiveLowDarkField) return IlluminationMode.LowDispersionLdf;
            if (illumination.IlluminationMode == Interface.IlluminationMode.Micro) return IlluminationMode.Micro;
            return IlluminationMode.Normal;
        }

        private static void SetOfflineOperatingMode(Rendario.SharedObjects.Optics optics, Instrument instrument, Projection projection)
        {
            instrument.Mode = optics.ColumnOperatingMode == ColumnOperatingMode.Stem ? InstrumentMode.STEM : InstrumentMode.TEM;
            projection.Mode = optics.ProjectorMode == ProjectorMode.Diffraction ? ProjectionMode.Diffraction : ProjectionMode.Imaging;
        }

        private static void SetOfflineIlluminationModeAndSubMode(Rendario.SharedObjects.Optics optics, Instrument instrument, Illumination illumination)
        {
            // Every mode other than Micro becomes NanoProbe, including the dark-field modes and
            // Normal.
            illumination.IlluminationMode = optics.IlluminationMode == IlluminationMode.Micro ? Interface.IlluminationMode.Micro : Interface.IlluminationMode.NanoProbe;
                
            if (optics.IlluminationMode == IlluminationMode.HighDispersionHdf)
            {
                illumination.CondenserSubMode = CondenserSubMode.DispersiveHighDarkField;
            }
            else if (optics.IlluminationMode == IlluminationMode.LowDispersionLdf)
            {
                illumination.CondenserSubMode = CondenserSubMode.DispersiveLowDarkField;
            }
            else
            {
                // A dark-field sub-mode of an earlier mode is left for the default one.
                if (illumination.CondenserSubMode == CondenserSubMode.DispersiveHighDarkField || illumination.CondenserSubMode == CondenserSubMode.DispersiveLowDarkField)
                {
                    illumination.CondenserSubMode = CondenserSubMode.Defaulted;
                }

                // With three condenser lenses, a mode that is not dark-field also switches the
                // condenser to mini-condenser. For example, Normal on such a system gives
                // NanoProbe, CondenserMiniCondenser and a cleared dark-field sub-mode.
                if (instrument.Configuration.CondenserLensSystem == CondenserLensSystem.ThreeCondenserLenses)
                {
                    illumination.CondenserMode = CondenserMode.CondenserMiniCondenser;
                }
            }

            // When the sub-mode is null, C2Crossover keeps its current value.
            if (optics.IlluminationProbeSubMode != null)
            {
                illumination.C2Crossover = optics.IlluminationProbeSubMode == IlluminationProbeSubMode.II ? C2CrossoverMode.Ii1 : C2CrossoverMode.Crossover;
            }
        }

        private static void SetOfflineOpticalMode(Rendario.SharedObjects.Optics optics, Projection projection)
        {
            projection.OpticalMode = optics.ObjectiveLensMode == ObjectiveLensMode.Lm ? OpticalMode.Lowmag : OpticalMode.Mag;
            // The index is set to the first key of the magnification table for the lens mode.
            // Enumerable.First throws InvalidOperationException if that table is empty.
            projection.MagnificationIndex = projection.GetTemMagnifications(optics.ObjectiveLensMode).First().Key;
        }

        private static void SetOfflineProbemode(Rendario.SharedObjects.Optics optics, Illumination illumination)
        {
            // When the probe mode is null, the illumination keeps its current probe mode.
            if (optics.ProbeMode != null)
            {
                illumination.ProbeMode = optics.ProbeMode.Value;
            }
        }
    }
}
