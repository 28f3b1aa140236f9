/*
 * Declares an opaque native type for interop, laid out sequentially and fixed at 8 bytes.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace PipelineFiltersLib
{
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct ISpectrumSelectionFilter
    {
        private long m_reserved;
    }
}
