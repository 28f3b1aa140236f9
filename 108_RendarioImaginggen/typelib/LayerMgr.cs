// Stands in for LayerMgr of the Rendario.Imaging.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.Imaging.gen
{
    [ComImport]
    [Guid("E0C6E0AF-A893-4549-B037-A75CAD523366")]
    [CoClass(typeof(LayerMgrClass))]
    public interface LayerMgr : ILayerMgr, ILayerMgrEvents_Event, IInputOutputLayer
    {
    }
}
