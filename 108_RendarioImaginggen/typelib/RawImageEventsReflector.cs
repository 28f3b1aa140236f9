// Stands in for RawImageEventsReflector of the Rendario.Imaging.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.Imaging.gen
{
    [ComImport]
    [Guid("71D3E07D-673A-4808-B5FB-F576F6179356")]
    [CoClass(typeof(RawImageEventsReflectorClass))]
    public interface RawImageEventsReflector : IRawImageEventsReflector, _IRawImageEvents_Event
    {
    }
}
