// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by BeamScanModeBase.</summary>
    public interface IScanMode
    {
        bool IsAvailable { get; }
        ScanMode Mode { get; set; }
    }
}
