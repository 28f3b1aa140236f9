// Stand-in helper of the outside Rendario.Applications.Common.Tasks library's calibration tasks: sets a preset's optics
// on the instrument that OmpFactory holds (its mode, then SetOpticsTask), acquires with the preset's camera settings
// through AcquireImageTask, and reads pixel values.
using System;
using System.Linq;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;
using Rendario.Imaging;
using Rendario.SharedObjects;

namespace Rendario.Applications.Common.Tasks
{
    internal static class CalibrationImaging
    {
        public static void SetOptics(Optics optics)
        {
            OmpFactory.Instrument.Column.SetMode(optics);
            new SetOpticsTask(null) { OpticsSettings = optics }.Execute();
        }

        public static MicroscopeImage Acquire(MicroscopeSettings settings, out double exposureTime)
        {
            var camera = OmpFactory.Instrument.Acquisition.AvailableCameras.FirstOrDefault(c => c.Name == settings.Acquisition.Camera?.Name)
                         ?? throw new TaskFailedException($"No camera '{settings.Acquisition.Camera?.Name}' to acquire with.");
            var parameters = camera.GetDefaultAcqParams();
            parameters.FromSharedAcquisition(settings.Acquisition);
            exposureTime = parameters.Exposure.ExposureTime;
            var acquisition = new AcquireImageTask { AcquisitionSettings = settings.Acquisition };
            acquisition.Execute();
            return acquisition.Result;
        }

        /// <summary>
        /// The image's pixel values, row by row.
        /// </summary>
        public static double[,] Pixels(RawImage image)
        {
            int width = image.Size.Width, height = image.Size.Height;
            var pixels = new double[height, width];
            if (image.Descriptor.Bits > 8)
            {
                using (var access = image.GetReadAccess<ushort>())
                {
                    for (int y = 0; y < height; y++)
                    for (int x = 0; x < width; x++)
                    {
                        pixels[y, x] = access[y, x];
                    }
                }
            }
            else
            {
                using (var access = image.GetReadAccess<byte>())
                {
                    for (int y = 0; y < height; y++)
                    for (int x = 0; x < width; x++)
                    {
                        pixels[y, x] = access[y, x];
                    }
                }
            }

            return pixels;
        }

        public static double PixelSize(MicroscopeImage image) => image.SpatialScale.HasValue ? image.SpatialScale.Value.PixelSize.X.Value : 0;
    }
}
