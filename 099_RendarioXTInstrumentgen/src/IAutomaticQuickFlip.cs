/*
 * Vtable-only COM interface that converts a grid Position from its horizontal form to its vertical
 * form and back.
 */
namespace Rendario.XT.Instrument.gen
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// InterfaceIsIUnknown gives no IDispatch, so calls bind by vtable slot, and these two methods
    /// must stay in this order.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FOleAutomation), Guid("D3439697-296B-4CC6-A61C-9E3BC6B665F9"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAutomaticQuickFlip
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        Position ConvertGridPositionToVertical([In] Position horizontalPosition);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        Position ConvertGridPositionToHorizontal([In] Position verticalPosition);
    }
}
