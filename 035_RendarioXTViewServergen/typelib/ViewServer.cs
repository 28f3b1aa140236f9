// Stands in for ViewServer of the Rendario.XT.ViewServer.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.ViewServer.gen
{
    [ComImport]
    [Guid("6F168433-BB4C-4F73-97AE-30CCEA2E414F")]
    [CoClass(typeof(ViewServerClass))]
    public interface ViewServer : IViewServer, IViewServerEvents_Event
    {
    }
}
