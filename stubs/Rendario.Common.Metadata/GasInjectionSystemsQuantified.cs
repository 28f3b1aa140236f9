// Stand-in for GasInjectionSystemsQuantified of the outside Rendario.Common.Metadata library: the gas injection ports of an acquisition.
using System.Collections.Generic;

namespace Rendario.Common.Metadata
{
    public class GasInjectionSystemsQuantified : List<GisQuantified>
    {
    }
}
