using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;
using Rendario.SharedObjects;

namespace Applications.SciencesAppsShared.Types.Helpers
{
    /// <summary>
    /// What the microscope's cameras offer for an acquisition: binnings and readout areas.
    /// </summary>
    public static class MicroscopeServiceCameraExtensions
    {
        public static IEnumerable<int> GetAvailableBinnings(this IMicroscopeService microscopeService, ICameraDetector cameraDetector)
        {
            return cameraDetector.GetDefaultAcqParams().Readout.SupportedBinnings.Select(b => b.X).Distinct().OrderBy(b => b);
        }

        /// <summary>
        /// The fixed readout area whose rectangle the acquisition reads out, or null for another area.
        /// </summary>
        public static CameraReadoutArea? GetReadout(this IMicroscopeService microscopeService, Acquisition acquisition)
        {
            var detector = acquisition?.Camera?.Name == null ? null : microscopeService.GetCameraSetting(acquisition.Camera.Name).Detector;
            if (detector == null)
            {
                return null;
            }

            return detector.Properties.SupportedReadoutAreas
                .Select(area => (CameraReadoutArea?)area)
                .FirstOrDefault(area => microscopeService.GetReadoutRectangle(area.Value, acquisition) == acquisition.Camera.ReadoutArea);
        }

        /// <summary>
        /// The centred rectangle of the fixed readout area, in pixels of the acquisition's binning.
        /// </summary>
        public static Rectangle GetReadoutRectangle(this IMicroscopeService microscopeService, CameraReadoutArea readoutArea, Acquisition acquisition)
        {
            var maxArea = microscopeService.GetCameraSetting(acquisition.Camera.Name).AcqParams.Readout.MaxArea;
            var binning = Math.Max(1, acquisition.Camera.Binning.X);
            var divisor = readoutArea == CameraReadoutArea.Half ? 2 : readoutArea == CameraReadoutArea.Quarter ? 4 : 1;
            var width = maxArea.Width / binning;
            var height = maxArea.Height / binning;
            return new Rectangle((width - width / divisor) / 2, (height - height / divisor) / 2, width / divisor, height / divisor);
        }
    }
}
