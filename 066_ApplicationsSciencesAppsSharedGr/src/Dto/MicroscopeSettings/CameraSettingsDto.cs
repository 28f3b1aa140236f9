/*
 * Plain camera settings: a readout rectangle given by origin and size, X and Y binning, exposure,
 * pre-exposure and pause times, dark/gain correction, a name, a location and a shutter.
 */
using Rendario.SharedObjects;

namespace Applications.SciencesAppsShared.GridAtlas.ServiceShared.Dto.MicroscopeSettings
{
    public class CameraSettingsDto
    {
        /// <summary>
        /// Unset readout values stay zero; nothing here checks them.
        /// </summary>
        public int ReadoutX { get; set; }

        public int ReadoutY { get; set; }

        public int ReadoutWidth { get; set; }

        public int ReadoutHeight { get; set; }

        public int BinningX { get; set; }

        public int BinningY { get; set; }

        public double ExposureTime { get; set; }

        public double PreExposureTime { get; set; }

        public double PreExposurePauseTime { get; set; }

        public DarkGainCorrection DarkGainCorrection { get; set; }

        public string Name { get; set; }

        public CameraLocation CameraLocation { get; set; }

        public Shutter Shutter { get; set; }
    }
}
