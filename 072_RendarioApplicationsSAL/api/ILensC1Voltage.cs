// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by LensC1Voltage.</summary>
    public interface ILensC1Voltage
    {
        bool IsAvailable { get; }
        Voltage TargetValue { get; set; }
    }
}
