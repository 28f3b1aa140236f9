// Stands in for OpenGlTextureUpdate of the Rendario.Imaging.gen.Pipeline type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.Imaging.gen.Pipeline
{
    [ComImport]
    [Guid("B52EB309-752A-478C-BDB2-5534D9408FA8")]
    [CoClass(typeof(OpenGlTextureUpdateClass))]
    public interface OpenGlTextureUpdate : IOpenGlTextureUpdate
    {
    }
}
