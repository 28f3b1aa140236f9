// Stands in for EdxToEelsSpectrumFilter of the Rendario.Imaging.gen.Pipeline type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.Imaging.gen.Pipeline
{
    [ComImport]
    [Guid("CE48089E-F97D-4708-BB89-200ADA47CD8A")]
    [CoClass(typeof(EdxToEelsSpectrumFilterClass))]
    public interface EdxToEelsSpectrumFilter : IEdxToEelsSpectrumFilter
    {
    }
}
