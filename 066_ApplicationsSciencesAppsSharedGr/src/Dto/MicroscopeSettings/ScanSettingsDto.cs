/*
 * Scan settings: a resolution, a scan area given as origin and size, an optional reduced area, a
 * dwell time and a scan rotation.
 */
namespace Applications.SciencesAppsShared.GridAtlas.ServiceShared.Dto.MicroscopeSettings
{
    public class ScanSettingsDto
    {
        public int ResolutionWidth { get; set; }

        public int ResolutionHeight { get; set; }

        public int ScanAreaX { get; set; }

        public int ScanAreaY { get; set; }

        public int ScanAreaWidth { get; set; }

        public int ScanAreaHeight { get; set; }

        /// <summary>
        /// The four reduced-area values are nullable, so a reduced area can be left out entirely.
        /// </summary>
        public int? ReducedAreaX { get; set; }

        public int? ReducedAreaY { get; set; }

        public int? ReducedAreaWidth { get; set; }

        public int? ReducedAreaHeight { get; set; }

        public double DwellTime { get; set; }

        public double ScanRotation { get; set; }
    }
}
