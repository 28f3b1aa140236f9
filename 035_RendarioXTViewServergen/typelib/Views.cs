// Stands in for Views of the Rendario.XT.ViewServer.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.ViewServer.gen
{
    [ComImport]
    [Guid("9FBB0A90-79D7-4C5E-8EE0-75196EF3F520")]
    [CoClass(typeof(ViewsClass))]
    public interface Views : IViews, IViewsEvents_Event, IEnumerable
    {
    }
}
