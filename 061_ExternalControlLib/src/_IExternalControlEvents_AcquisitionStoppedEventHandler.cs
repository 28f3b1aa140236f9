/*
 * Defines the managed handler signature for stopped acquisitions, mirroring AcquisitionStopped;
 * ComVisible(false) keeps it hidden from COM.
 */
namespace ExternalControlLib
{
    using System.Runtime;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Security.Permissions;

    [ComVisible(false)]
    public delegate void _IExternalControlEvents_AcquisitionStoppedEventHandler([In] AcquisitionType AcquisitionType);
}
