// Stand-in for FillMetadataTask of the outside Rendario.Applications.Common.Tasks library: gives an image that no camera
// took (a simulated one) the microscope data that an acquisition with the given settings gives it: the acquisition's
// camera settings, and the stage position, magnification, defocus and image shift of the instrument that OmpFactory holds.
// The image's pixel size is the named camera's pixel size times the binning over the magnification.
using System;
using System.Linq;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.SharedObjects;

namespace Rendario.Applications.Common.Tasks
{
    public class FillMetadataTask : ITask
    {
        private readonly Acquisition _settings;
        private readonly MicroscopeImage _image;

        public FillMetadataTask(Acquisition settings, MicroscopeImage image)
        {
            _settings = settings ?? throw new ArgumentNullException(nameof(settings));
            _image = image ?? throw new ArgumentNullException(nameof(image));
        }

        public void Execute()
        {
            var instrument = OmpFactory.Instrument;
            var projection = instrument.Column.Optics.Projection;
            var data = _image.MicroscopeData;
            data.Acquisition = new Acquisition(_settings);
            data.Stage.Position = instrument.Column.Stage.Position;
            data.Optics.TemMagnification.NominalMagnification = projection.Magnification;
            data.Optics.Defocus = projection.Defocus;
            data.Optics.ImageShift = new Rendario.Drawing.PointD(projection.ImageShift.Width, projection.ImageShift.Height);
            var camera = instrument.Detectors.Cameras.FirstOrDefault(c => c.Name == _settings.Camera?.Name);
            if (camera != null && projection.Magnification > 0)
            {
                var binning = Math.Max(1, _settings.Camera.Binning.X);
                var pixelSize = camera.Properties.PixelSize;
                _image.SpatialScale = new SpatialScale(
                    new PhysicalPoint(new PhysicalValue(pixelSize.X * binning / projection.Magnification, Unit.Meter), new PhysicalValue(pixelSize.Y * binning / projection.Magnification, Unit.Meter)),
                    new PhysicalPoint(new PhysicalValue(0, Unit.Meter), new PhysicalValue(0, Unit.Meter)));
            }
        }
    }
}
