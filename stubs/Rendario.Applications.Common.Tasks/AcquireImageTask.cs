// Stand-in for AcquireImageTask of the outside Rendario.Applications.Common.Tasks library: acquires one image with the
// current camera of the instrument that OmpFactory holds (the first camera when none is current), with that camera's
// default parameters, or with the camera and settings of the acquisition handed in. The image's pixel size is the camera's pixel size times the binning over the projection's magnification; its
// microscope data hold the stage position, magnification, defocus and image shift at the acquisition, and the camera.
using System.Linq;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.SharedObjects;

namespace Rendario.Applications.Common.Tasks
{
    public class AcquireImageTask : IAcquireImageTask
    {
        public MicroscopeImage Result { get; private set; }

        public MicroscopeImage Image => Result;

        /// <summary>What the image is of, as the caller names it.</summary>
        public string AcquisitionDescription { get; set; }

        /// <summary>When set, the camera that it names acquires with its settings.</summary>
        public Acquisition AcquisitionSettings { get; set; }

        /// <summary>The number of frames summed into the image; the offline camera gives one frame an image.</summary>
        public int IntegrationCount { get; set; } = 1;

        public IImageStorageParameters ImageStorageParameters { get; set; }

        public void Execute()
        {
            var instrument = OmpFactory.Instrument;
            var camera = instrument.Detectors.Cameras.FirstOrDefault(c => c.Name == AcquisitionSettings?.Camera?.Name)
                         ?? instrument.Acquisition.CurrentCamera ?? instrument.Detectors.Cameras.First();
            var parameters = camera.GetDefaultAcqParams();
            if (AcquisitionSettings?.Camera?.Name == camera.Name)
            {
                parameters.FromSharedAcquisition(AcquisitionSettings);
            }

            var result = instrument.Acquisition.AcquireCcdImage(new CameraSetting(camera, parameters));
            var projection = instrument.Column.Optics.Projection;
            var magnification = projection.Magnification;
            var microscopeData = new MicroscopeData();
            microscopeData.Stage.Position = instrument.Column.Stage.Position;
            microscopeData.Optics.TemMagnification.NominalMagnification = magnification;
            microscopeData.Optics.Defocus = projection.Defocus;
            microscopeData.Optics.ImageShift = new Rendario.Drawing.PointD(projection.ImageShift.Width, projection.ImageShift.Height);
            microscopeData.Acquisition.Camera = new Camera { Name = camera.Name };
            var image = new MicroscopeImage(result.RawImage) { MicroscopeData = microscopeData };
            if (magnification > 0)
            {
                int binning = parameters.Readout.Binning?.X ?? 1;
                var pixelSize = camera.Properties.PixelSize;
                image.SpatialScale = new SpatialScale(
                    new PhysicalPoint(new PhysicalValue(pixelSize.X * binning / magnification, Unit.Meter), new PhysicalValue(pixelSize.Y * binning / magnification, Unit.Meter)),
                    new PhysicalPoint(new PhysicalValue(0, Unit.Meter), new PhysicalValue(0, Unit.Meter)));
            }

            Result = image;
        }

        public MicroscopeImage WaitForResult() => Result;
    }
}
