// Stands in for BSSInputSelection of the IomOpticsAlignmentsRCW type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace IomOpticsAlignmentsRCW
{
    [StructLayout(LayoutKind.Sequential)]
    public struct BSSInputSelection
    {
    }
}
