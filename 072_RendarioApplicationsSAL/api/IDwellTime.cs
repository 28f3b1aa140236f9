// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by DwellTime.</summary>
    public interface IDwellTime
    {
        Time ActualValue { get; set; }
    }
}
