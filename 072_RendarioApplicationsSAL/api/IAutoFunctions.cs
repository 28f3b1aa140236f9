// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL.AutoFunctions
{
    /// <summary>Implemented by AutoFunctionsFunctionGroup.</summary>
    public interface IAutoFunctions
    {
        IAutoContrastBrightness AutoContrastBrightness { get; }
    }
}
