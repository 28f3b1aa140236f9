// Stands in for _IRawImageEvents_Event of the Rendario.Imaging.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.Imaging.gen
{
    [ComVisible(false)]
    public interface _IRawImageEvents_Event
    {
    }
}
