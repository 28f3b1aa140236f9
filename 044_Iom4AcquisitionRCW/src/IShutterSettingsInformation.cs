/*
 * Exposes a single getter returning an OpticsShutterSettings value, reached by casting a COM
 * object to this interface ID.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Iom4AcquisitionRCW
{
    [Guid("C2F7E721-411B-4384-AA20-A89CDD4507EF")]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IShutterSettingsInformation
    {
        [DispId(1610678272)]
        OpticsShutterSettings OpticsDetails
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }
}
