// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by OffLineScanInterlacing, ScanInterlacing.</summary>
    public interface IScanInterlacing
    {
        bool IsAvailable { get; }
        int ActualValue { get; set; }
    }
}
