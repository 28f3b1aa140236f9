// Stands in for DetectorMode of the Rendario.XT.ViewServer.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.ViewServer.gen
{
    [ComImport]
    [Guid("91042EAD-E686-48DA-9EBD-EADAB6224CFE")]
    [CoClass(typeof(DetectorModeClass))]
    public interface DetectorMode : IDetectorMode, IDetectorModeEvents_Event
    {
    }
}
