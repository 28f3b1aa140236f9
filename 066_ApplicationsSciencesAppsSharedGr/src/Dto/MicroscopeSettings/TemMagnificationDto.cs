/*
 * Nominal TEM magnification with an optional high-magnification sub mode.
 */
using Rendario.SharedObjects;

namespace Applications.SciencesAppsShared.GridAtlas.ServiceShared.Dto.MicroscopeSettings
{
    public class TemMagnificationDto
    {
        public double NominalMagnification { get; set; }

        public HighMagnificationSubMode? HighMagnificationSubMode { get; set; }
    }
}
