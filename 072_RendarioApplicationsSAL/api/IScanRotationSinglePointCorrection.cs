// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by ScanRotationSinglePointCorrection.</summary>
    public interface IScanRotationSinglePointCorrection
    {
        double ActualValue { get; set; }
        bool IsAvailable { get; }
    }
}
