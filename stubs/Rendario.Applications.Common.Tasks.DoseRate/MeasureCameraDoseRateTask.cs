// Stand-in for MeasureCameraDoseRateTask of the outside Rendario.Applications.Common.Tasks library: opens the column valves,
// exposes the camera with its default parameters (in counting mode when asked) and turns the image's mean into electrons
// per pixel per second, through the camera's counts-to-electrons calibration unless the camera counted electrons itself.
using System;
using Rendario.Applications.Common.CalibrationsAccess;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;
using Rendario.Imaging;

namespace Rendario.Applications.Common.Tasks
{
    public class MeasureCameraDoseRateTask : ITask
    {
        private readonly ICalibrationService _calibrationService;
        private readonly IMicroscopeService _microscopeService;
        private readonly IStatusUpdateService _statusUpdateService;
        private readonly IAutomateColumnValvesService _automateColumnValvesService;

        public MeasureCameraDoseRateTask(ICalibrationService calibrationService, IMicroscopeService microscopeService,
            IStatusUpdateService statusUpdateService, IAutomateColumnValvesService automateColumnValvesService)
        {
            _calibrationService = calibrationService;
            _microscopeService = microscopeService;
            _statusUpdateService = statusUpdateService;
            _automateColumnValvesService = automateColumnValvesService;
        }

        public event EventHandler<EventArgs<double>> ProgressChanged;

        public ICameraDetector Camera { get; set; }

        public bool ElectronCounting { get; set; }

        /// <summary>
        /// Electrons per pixel per second on the camera; no value until a measurement succeeded.
        /// </summary>
        public double? DoseRateOnCamera { get; private set; }

        public void Execute()
        {
            DoseRateOnCamera = null;
            if (Camera == null)
            {
                throw new TaskFailedException("No camera to measure the dose rate on.");
            }

            if (_microscopeService.AreColumnValvesClosed() && !_automateColumnValvesService.OpenColumnValves())
            {
                throw new TaskFailedException("The column valves could not be opened.");
            }

            ProgressChanged?.Invoke(this, new EventArgs<double>(0));
            var acqParams = Camera.GetDefaultAcqParams();
            if (acqParams is ICountingParams counting)
            {
                counting.ElectronCounting = ElectronCounting;
            }

            var image = Camera.AcquireImage(acqParams).RawImage;
            ProgressChanged?.Invoke(this, new EventArgs<double>(50));

            double electronsPerCount = ElectronCounting ? 1 : _calibrationService.CameraCalibration.GetCountsToElectrons(
                Camera.Name, acqParams.Readout.Binning?.X ?? 1, (int)(OmpFactory.Instrument.Column.Source.HighVoltage + 0.5));
            DoseRateOnCamera = MeanOf(image) * electronsPerCount / acqParams.Exposure.ExposureTime;
            _statusUpdateService.ReportStatus($"Dose rate on {Camera.Name}: {DoseRateOnCamera:0.###} e/pixel/s");
            ProgressChanged?.Invoke(this, new EventArgs<double>(100));
        }

        private static double MeanOf(RawImage image)
        {
            double sum = 0;
            int width = image.Size.Width, height = image.Size.Height;
            if (image.Descriptor.Bits > 8)
            {
                using (var pixels = image.GetReadAccess<ushort>())
                {
                    for (int y = 0; y < height; y++)
                    for (int x = 0; x < width; x++)
                    {
                        sum += pixels[y, x];
                    }
                }
            }
            else
            {
                using (var pixels = image.GetReadAccess<byte>())
                {
                    for (int y = 0; y < height; y++)
                    for (int x = 0; x < width; x++)
                    {
                        sum += pixels[y, x];
                    }
                }
            }

            return sum / ((double)width * height);
        }
    }
}
