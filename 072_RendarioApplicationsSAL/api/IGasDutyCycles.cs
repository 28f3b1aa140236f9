// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
using System.Collections.Generic;
using Rendario.Common.Quantities;
using Rendario.Applications.SAL.GasInjection;

namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by GasDutyCycles.</summary>
    public interface IGasDutyCycles
    {
        IDictionary<string, Percent> GetValue();
        bool IsAvailable { get; }
        void SetValue(IDictionary<string, Percent> value);
    }
}
