// Stands in for enAfisAlignmentStatus of the IomOpticsRCW type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace IomOpticsRCW
{
    public enum enAfisAlignmentStatus
    {
    }
}
