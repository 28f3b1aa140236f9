/*
 * Holds image shift size, an I0 measurement and CryoBoxImageBeamShift X/Y as floats; I0 stays null
 * unless assigned.
 */
namespace Applications.SciencesAppsShared.GridAtlas.ServiceShared.Dto.MicroscopeSettings
{
    public class CalibrationsDto
    {
        public float ImageShiftWidth { get; set; }

        public float ImageShiftHeight { get; set; }

        public I0MeasurementDto I0 { get; set; }

        public float CryoBoxImageBeamShiftX { get; set; }

        public float CryoBoxImageBeamShiftY { get; set; }
    }
}
