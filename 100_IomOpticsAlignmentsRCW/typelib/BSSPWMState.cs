// Stands in for BSSPWMState of the IomOpticsAlignmentsRCW type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace IomOpticsAlignmentsRCW
{
    public enum BSSPWMState
    {
    }
}
