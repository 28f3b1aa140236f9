/*
 * Reads and changes the states of automatic quick-flip grid holders, each named by a string ID
 * sent as a BSTR. One holder at a time can be queried for its state and grid count, or set to a
 * state. GetGridHolderControllabilityInfo reports whether a given holder and target state can be
 * controlled, and by which module and hint. FlipGridHoldersToState moves several holders in one
 * call, and AbortFlipAction stops a flip in progress.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
    [ComImport]
    [Guid("DEB01C17-65EB-4F32-8ECE-AF7009988353")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IAutomaticQuickFlipGridHolderControlEvents))]
    public class AutomaticQuickFlipGridHolderControlClass : 
        IAutomaticQuickFlipGridHolderControl,
        AutomaticQuickFlipGridHolderControl,
        IAutomaticQuickFlipGridHolderControlEvents_Event
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern enAutomaticQuickFlipHolderState GetGridHolderState(
            [In, MarshalAs(UnmanagedType.BStr)] string gridHolderID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetGridCount([In, MarshalAs(UnmanagedType.BStr)] string gridHolderID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetGridHolderState(
            [In, MarshalAs(UnmanagedType.BStr)] string gridHolderID, [In] enAutomaticQuickFlipHolderState gridHolderState);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern AutomaticQuickFlipGridHolderControllabilityInfo GetGridHolderControllabilityInfo(
            [In] AutomaticQuickFlipGridHolderState gridHolderState);
        /// <summary>
        /// Each array entry pairs a holder ID with its target state, so one call can move several
        /// holders. The safe flag is passed on to the COM object unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void FlipGridHoldersToState(AutomaticQuickFlipGridHolderState[] targetStates, bool safe);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AbortFlipAction();
    }
}
