/*
 * Dispatch event interface that passes an array of restriction names, bound by DispId 300.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
    [ComImport]
    [TypeLibType(4096)]
    [Guid("6A7BAC2E-A557-4FC8-B66F-CF2492EB9489")]
    [InterfaceType(2)]
    public interface INavigationRestrictionsEvents
    {
        [DispId(300)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AvailableRestrictionsChanged(string[] restrictionNames);
    }
}
