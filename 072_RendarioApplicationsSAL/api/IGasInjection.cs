// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL.GasInjection
{
    /// <summary>Implemented by GasInjectionFunctionGroup.</summary>
    public interface IGasInjection
    {
        IGis Gis { get; }
    }
}
