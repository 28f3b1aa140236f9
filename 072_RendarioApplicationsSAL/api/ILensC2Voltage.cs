// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by LensC2Voltage.</summary>
    public interface ILensC2Voltage
    {
        Rendario.Common.Quantities.Voltage ActualValue { get; }
        Rendario.Common.Quantities.Voltage TargetValue { get; set; }
        bool IsAvailable { get; }
    }
}
