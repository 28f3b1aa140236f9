// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL
{
    public interface IMagnificationFilterIndex
    {
        bool IsAvailable { get; }
        int ActualValue { get; }
    }
}
