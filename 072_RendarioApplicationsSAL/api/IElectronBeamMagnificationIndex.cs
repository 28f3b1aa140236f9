// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL
{
    public interface IElectronBeamMagnificationIndex
    {
        bool IsAvailable { get; }
        int TargetValue { get; set; }
    }
}
