// Stands in for View of the Rendario.XT.ViewServer.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.ViewServer.gen
{
    [ComImport]
    [Guid("128DEB6C-CB87-47E5-BCAB-69773E869E1C")]
    [CoClass(typeof(ViewClass))]
    public interface View : IView, IViewEvents_Event
    {
    }
}
