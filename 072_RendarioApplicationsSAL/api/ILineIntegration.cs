// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by LineIntegration, OfflineLineIntegration.</summary>
    public interface ILineIntegration
    {
        bool IsAvailable { get; }
        int ActualValue { get; set; }
    }
}
