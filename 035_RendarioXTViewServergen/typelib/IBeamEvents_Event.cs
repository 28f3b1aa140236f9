// Stands in for IBeamEvents_Event of the Rendario.XT.ViewServer.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.ViewServer.gen
{
    [ComVisible(false)]
    public interface IBeamEvents_Event
    {
    }
}
