// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
using System.Collections;
using System.Collections.Generic;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Common.gen;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by WaferHolderList.</summary>
    public interface IHolderList : System.Collections.Generic.IEnumerable<SpecimenExchange.IHolder>
    {
        SpecimenExchange.IHolder CurrentHolder { get; }
    }
}
