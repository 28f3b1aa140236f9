// Raster settings of the microscope access layer that no part holds: whether a grab scans continuously and whether it corrects drift.
namespace Rendario.Applications.SAL
{
    public class RasterDefinitionSettings
    {
        public bool ContinuousScan { get; set; }

        public bool DriftCorrected { get; set; }
    }
}
