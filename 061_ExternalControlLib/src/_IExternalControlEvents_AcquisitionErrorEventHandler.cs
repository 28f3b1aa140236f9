/*
 * Defines the managed handler signature for acquisition errors, mirroring AcquisitionError so a
 * subscriber receives the same type and description.
 */
namespace ExternalControlLib
{
    using System.Runtime;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Security.Permissions;

    [ComVisible(false)]
    public delegate void _IExternalControlEvents_AcquisitionErrorEventHandler([In] AcquisitionType AcquisitionType, [In, MarshalAs(UnmanagedType.BStr)] string description);
}
