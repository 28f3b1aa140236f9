/*
 * Vtable-only COM interface for grid holders named by string IDs. It reads and sets a holder's
 * state, counts the grids it holds, reports controllability for a given state, and starts or
 * aborts a flip of several holders at once.
 */
namespace Rendario.XT.Instrument.gen
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Calls bind by vtable slot, so the declaration order must match the server's layout exactly.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FOleAutomation), Guid("4BFD4974-5CAC-4E14-A711-3690E82A6B84"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAutomaticQuickFlipGridHolderControl
    {
        /// <summary>
        /// The holder ID crosses as a BSTR, and every ID-taking method here uses the same
        /// marshaling.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        enAutomaticQuickFlipHolderState GetGridHolderState([In, MarshalAs(UnmanagedType.BStr)] string gridHolderID);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetGridCount([In, MarshalAs(UnmanagedType.BStr)] string gridHolderID);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetGridHolderState([In, MarshalAs(UnmanagedType.BStr)] string gridHolderID, [In] enAutomaticQuickFlipHolderState gridHolderState);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        AutomaticQuickFlipGridHolderControllabilityInfo GetGridHolderControllabilityInfo([In] AutomaticQuickFlipGridHolderState gridHolderState);
        /// <summary>
        /// Without MarshalAs, the array uses the default COM array marshaling (a SAFEARRAY), and
        /// the bool goes across as a VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void FlipGridHoldersToState(AutomaticQuickFlipGridHolderState[] targetStates, bool safe);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AbortFlipAction();
    }
}
