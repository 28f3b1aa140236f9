// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL
{
    public interface IMagCorr
    {
        bool IsAvailable { get; }
        double ActualValue { get; set; }
    }
}
