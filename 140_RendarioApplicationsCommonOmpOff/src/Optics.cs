/*
 * Emulates column optics without hardware. The illumination and projection objects are passed in,
 * while the energy filter, probe corrector and beam-shift helper are created here. Beam blanking
 * is a single flag that only BlankBeam and UnblankBeam change. Some members throw
 * NotSupportedException, NormalizeLenses only writes a log line, and the spherical aberration
 * coefficient is 2.7 unless a subclass overrides it.
 */
using System;
using System.Diagnostics.CodeAnalysis;

using Rendario.Applications.Common.Omp.Interface;
using Rendario.SharedObjects;

namespace Rendario.Applications.Common.Omp.Offline
{
    internal class Optics : OmpBaseOffline, IOptics
    {
        private const double DefaultSphericalAberrationCoefficient = 2.7;
        /// <summary>
        /// The beam starts unblanked. ForcedBlankState reports Off whatever this flag holds.
        /// </summary>
        private bool _isBeamBlanked = false;
        
        public Optics(IIllumination illumination, IProjection projection)
        {
            Projection = projection;
            Illumination = illumination;
            Energyfilter = new EnergyFilter();
            ProbeCorrector = new ProbeCorrector();
            AberrationFreeImageBeamShift = new AberrationFreeImageBeamShift();
        }

        public bool AutoNormalizeEnabled { get; set; }

        public double C3ImageDistanceParallelOffset
        {
            get => throw new NotSupportedException();
            set => throw new NotSupportedException();
        }

        [Obsolete]
        public bool DeactivateDoseProtector(ICameraDetector doseSensitiveCamera)
        {
            // This obsolete method always returns true and leaves the camera untouched.
            return true;
        }

        public IEnergyFilter Energyfilter { get; private set; }
        public IProbeCorrector ProbeCorrector { get; private set; }

        public void GetImageShiftToBeamShiftConversionMatrix(out double xx, out double xy, out double yx, out double yy)
        {
            throw new NotSupportedException();
        }

        public IIllumination Illumination { get; private set; }

        [SuppressMessage("ReSharper", "UnusedParameter.Global")]
        public void NormalizeLenses(Lenses lenses)
        {
            // The lenses argument is ignored; only a log entry is written.
            Log.Developer1.Information($"Faking NormalizeLenses...");
        }

        public IProjection Projection { get; private set; }
        public IAberrationFreeImageBeamShift AberrationFreeImageBeamShift { get; }

        public bool IsBeamBlanked()
        {
            return _isBeamBlanked;
        }

        public void BlankBeam()
        {
            _isBeamBlanked = true;
        }

        public void UnblankBeam()
        {
            _isBeamBlanked = false;
        }

        public virtual double SphericalAberrationCoefficient => DefaultSphericalAberrationCoefficient;

        public ObjectiveLensType ObjectiveLensType => ObjectiveLensType.Super;

        public Interface.Types.ForcedBlankState ForcedBlankState => Interface.Types.ForcedBlankState.Off;
    }
}
