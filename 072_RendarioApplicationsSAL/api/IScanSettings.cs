// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by ReducedAreaScanSettingsBase, FullFrameSettings and BeamScanningBase.</summary>
    public interface IScanSettings
    {
        int ColorDepth { get; set; }
        IDwellTime DwellTime { get; }
        ScanResolution Resolution { get; set; }
    }
}
