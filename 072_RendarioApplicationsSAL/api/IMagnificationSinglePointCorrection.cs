// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by MagnificationSinglePointCorrection.</summary>
    public interface IMagnificationSinglePointCorrection
    {
        bool IsAvailable { get; }
        System.Windows.Point ActualValue { get; set; }
    }
}
