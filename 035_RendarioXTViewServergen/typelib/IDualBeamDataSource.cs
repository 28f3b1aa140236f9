// Stands in for IDualBeamDataSource of the Rendario.XT.ViewServer.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.ViewServer.gen
{
    public interface IDualBeamDataSource
    {
        Beam ActiveBeam { get; set; }
        IBeams Beams { get; }
    }
}
