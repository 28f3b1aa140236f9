// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by OrthogonalitySinglePointCorrection.</summary>
    public interface IOrthogonalitySinglePointCorrection
    {
        double ActualValue { get; set; }
        bool IsAvailable { get; }
    }
}
