// Stands in for _IConnectorEvents_Event of the Rendario.XT.Gui.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.Gui.gen
{
    [ComVisible(false)]
    public interface _IConnectorEvents_Event
    {
    }
}
