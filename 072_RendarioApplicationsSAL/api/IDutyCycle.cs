// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
using Rendario.Common.Quantities;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by DutyCycle.</summary>
    public interface IDutyCycle
    {
        Common.Quantities.Percent Value { get; set; }
    }
}
