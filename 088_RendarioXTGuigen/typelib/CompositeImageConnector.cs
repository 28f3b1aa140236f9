// Stands in for CompositeImageConnector of the Rendario.XT.Gui.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.Gui.gen
{
    [ComImport]
    [Guid("7028192B-66D9-4518-B3F9-9ABE36091AC8")]
    [CoClass(typeof(CompositeImageConnectorClass))]
    public interface CompositeImageConnector : IConnector, _IConnectorEvents_Event
    {
    }
}
