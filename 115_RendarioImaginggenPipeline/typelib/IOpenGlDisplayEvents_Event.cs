// Stands in for IOpenGlDisplayEvents_Event of the Rendario.Imaging.gen.Pipeline type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.Imaging.gen.Pipeline
{
    [ComVisible(false)]
    public interface IOpenGlDisplayEvents_Event
    {
    }
}
