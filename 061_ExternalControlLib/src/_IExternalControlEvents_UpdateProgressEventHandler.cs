/*
 * Defines the managed handler signature for progress reports, passing the acquisition type and
 * progress fraction exactly as UpdateProgress receives them.
 */
namespace ExternalControlLib
{
    using System.Runtime;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Security.Permissions;

    [ComVisible(false)]
    public delegate void _IExternalControlEvents_UpdateProgressEventHandler([In] AcquisitionType AcquisitionType, [In] double progressFraction);
}
