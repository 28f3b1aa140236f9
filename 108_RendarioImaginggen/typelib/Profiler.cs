// Stands in for Profiler of the Rendario.Imaging.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.Imaging.gen
{
    [ComImport]
    [Guid("14F966B1-A45C-4D06-8D22-60F71572AF26")]
    [CoClass(typeof(ProfilerClass))]
    public interface Profiler : IProfiler2, IProfiler
    {
    }
}
