// Stand-in for AcquireImageTask of the outside Rendario.Applications.Common.Tasks library: acquires one image with the
// current camera of the instrument that OmpFactory holds (the first camera when none is current), with that camera's
// default parameters. The image's pixel size is the camera's pixel size over the projection's magnification.
using System.Linq;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.SharedObjects;

namespace Rendario.Applications.Common.Tasks
{
    public class AcquireImageTask : IAcquireImageTask
    {
        public MicroscopeImage Result { get; private set; }

        public void Execute()
        {
            var instrument = OmpFactory.Instrument;
            var camera = instrument.Acquisition.CurrentCamera ?? instrument.Detectors.Cameras.First();
            var result = instrument.Acquisition.AcquireCcdImage(new CameraSetting(camera, camera.GetDefaultAcqParams()));
            var magnification = instrument.Column.Optics.Projection.Magnification;
            var pixelSize = camera.Properties.PixelSize;
            Result = new MicroscopeImage(result.RawImage)
            {
                SpatialScale = new SpatialScale(
                    new PhysicalPoint(new PhysicalValue(pixelSize.X / magnification, Unit.Meter), new PhysicalValue(pixelSize.Y / magnification, Unit.Meter)),
                    new PhysicalPoint(new PhysicalValue(0, Unit.Meter), new PhysicalValue(0, Unit.Meter)))
            };
        }

        public MicroscopeImage WaitForResult() => Result;
    }
}
