/*
 * Managed delegate with the same parameter as OpticsDetailsChanged, hidden from COM by
 * ComVisible(false).
 */
using System.Runtime.InteropServices;

namespace Iom4AcquisitionRCW
{
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void IShutterAssignmentInformationEvents_OpticsDetailsChangedEventHandler([System.Runtime.InteropServices.InAttribute()] OpticsShutterSettings details);
}
