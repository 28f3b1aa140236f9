// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
using Rendario.Common.Quantities;
using System.Collections.Generic;

namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by GisManager.</summary>
    public interface IGis
    {
        System.Collections.Generic.IList<IGisPort> Ports { get; }
        IGisPort GetPortByGasType(string gasType);
        IGisPort GetPortByName(string portName);
        void RetractAllNeedles();
    }
}
