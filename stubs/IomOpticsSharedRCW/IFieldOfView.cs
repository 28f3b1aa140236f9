// Stands in for IFieldOfView of the microscope optics server's IomOpticsSharedRCW type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace IomOpticsSharedRCW
{
    public interface IFieldOfView
    {
    }
}
