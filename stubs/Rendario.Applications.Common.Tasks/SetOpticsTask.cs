// Stand-in for SetOpticsTask of the outside Rendario.Applications.Common.Tasks library: sets the optics settings on the
// instrument that OmpFactory holds (magnification, defocus, spot size, intensity, beam and image shift, as far as the
// settings give them), then runs the delay task when one is given. Lens normalisation and the calibrated image shift
// are taken in the callers' form; the instrument here needs neither.
using System.Drawing;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.SharedObjects;

namespace Rendario.Applications.Common.Tasks
{
    public class SetOpticsTask : ISetOpticsTask
    {
        private readonly IDelayTask _delayTask;

        public SetOpticsTask(IDelayTask delayTask)
        {
            _delayTask = delayTask;
        }

        public Optics OpticsSettings { get; set; }

        public bool NormalizeLenses { get; set; }

        public bool ApplyCalibratedImageShift { get; set; }

        public void Execute()
        {
            var optics = OmpFactory.Instrument.Column.Optics;
            if (OpticsSettings.TemMagnification.NominalMagnification > 0)
            {
                optics.Projection.Magnification = OpticsSettings.TemMagnification.NominalMagnification;
            }

            optics.Projection.Defocus = OpticsSettings.Defocus;
            if (OpticsSettings.SpotIndex.HasValue)
            {
                optics.Illumination.SpotSizeIndex = (uint)OpticsSettings.SpotIndex.Value;
            }

            if (OpticsSettings.Intensity.HasValue)
            {
                optics.Illumination.Intensity = OpticsSettings.Intensity.Value;
            }

            optics.Illumination.BeamShift = new SizeF((float)OpticsSettings.BeamShift.X, (float)OpticsSettings.BeamShift.Y);
            optics.Projection.ImageShift = new SizeF((float)OpticsSettings.ImageShift.X, (float)OpticsSettings.ImageShift.Y);
            SetFurtherOptics(optics);
            _delayTask?.Execute();
        }

        protected virtual void SetFurtherOptics(IOptics optics)
        {
        }
    }
}
