// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Metadata;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by HighVoltage.</summary>
    public interface IHighVoltage
    {
        Voltage TargetValue { get; set; }
        Voltage ActualValue { get; }
        Limits<Voltage> LogicalLimits { get; }
    }
}
