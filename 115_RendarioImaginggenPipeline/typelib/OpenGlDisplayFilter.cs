// Stands in for OpenGlDisplayFilter of the Rendario.Imaging.gen.Pipeline type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.Imaging.gen.Pipeline
{
    [ComImport]
    [Guid("5CE58A85-5F44-417B-BD5B-C0843447BE83")]
    [CoClass(typeof(OpenGlDisplayFilterClass))]
    public interface OpenGlDisplayFilter : IOpenGlDisplayFilter, IOpenGlDisplayEvents_Event
    {
    }
}
