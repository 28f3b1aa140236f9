/*
 * Dispatch-only event interface the COM server calls when the system lookup table is enabled or
 * disabled.
 */
namespace Rendario.XT.Instrument.gen
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The server calls in by DispId, so the ID must match the server's event, while declaration
    /// order does not matter.
    /// </summary>
    [ComImport, TypeLibType((short) 0x1000), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("91E7C7B8-DC21-48F6-B7BD-36792E1014EE")]
    public interface IAutoLUTEvents
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnSystemLutEnableChanged([In] bool IsEnabled);
    }
}
