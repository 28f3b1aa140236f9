/*
 * Vtable-only COM interface that reads and writes a Position for one grid holder name and one
 * position type.
 */
namespace Rendario.XT.Instrument.gen
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeLibType(TypeLibTypeFlags.FOleAutomation), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("D3F56E2C-FF65-486C-A714-10794E9B4C1B")]
    public interface IAutomaticQuickFlipGridHolderPositions
    {
        /// <summary>
        /// The name travels as a BSTR, and GetPosition and SetPosition take the same name and type
        /// pair as their key.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        Position GetPosition([In, MarshalAs(UnmanagedType.BStr)] string gridHolderName, [In] AutomaticQuickFlipGridHolderPositionType positionType);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetPosition([In, MarshalAs(UnmanagedType.BStr)] string gridHolderName, [In] AutomaticQuickFlipGridHolderPositionType positionType, [In] Position Value);
    }
}
