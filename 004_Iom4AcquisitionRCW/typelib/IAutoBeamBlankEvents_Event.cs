// Stands in for IAutoBeamBlankEvents_Event of the Iom4AcquisitionRCW type library, which no part holds: declaration only, written from its callers in the parts.
using System.Runtime.InteropServices;

namespace Iom4AcquisitionRCW
{
    [ComVisible(false)]
    public interface IAutoBeamBlankEvents_Event
    {
        event _IAutoBeamBlankEvents_ModeChangedEventHandler ModeChanged;
    }
}
