// Stand-in for AperturesQuantified of the outside Rendario.Common.Metadata library: the apertures of an acquisition, in order.
using System.Collections.Generic;

namespace Rendario.Common.Metadata
{
    public class AperturesQuantified : List<ApertureQuantified>
    {
    }
}
