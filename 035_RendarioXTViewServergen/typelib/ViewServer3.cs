// Stands in for ViewServer3 of the Rendario.XT.ViewServer.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.ViewServer.gen
{
    [ComImport]
    [Guid("1E1E69BF-079F-4828-AC08-B05980159EAB")]
    [CoClass(typeof(ViewServer3Class))]
    public interface ViewServer3 : IViewServer3, IViewServer3Events_Event
    {
    }
}
