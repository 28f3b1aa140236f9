// Stands in for ISystemHeatingCycleSupportEvents_Event of the Iom4AcquisitionRCW type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Iom4AcquisitionRCW
{
    [ComVisible(false)]
    public interface ISystemHeatingCycleSupportEvents_Event
    {
    }
}
