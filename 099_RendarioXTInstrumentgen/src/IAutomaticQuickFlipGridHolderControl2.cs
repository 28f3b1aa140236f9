/*
 * Vtable-only extension that flips grid holders with an IFlipParameters object instead of a single
 * bool, and can create a default parameters object.
 */
namespace Rendario.XT.Instrument.gen
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FOleAutomation), ComImport, Guid("84543995-4DFD-413F-AAE9-1987C4BEFF45")]
    public interface IAutomaticQuickFlipGridHolderControl2
    {
        /// <summary>
        /// An object from CreateDefaultFlipParameters can be passed here as flipParameters; both
        /// cross as COM interface pointers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void FlipGridHoldersToState2(AutomaticQuickFlipGridHolderState[] targetStates, [In, MarshalAs(UnmanagedType.Interface)] IFlipParameters flipParameters);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFlipParameters CreateDefaultFlipParameters();
    }
}
