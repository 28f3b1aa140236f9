/*
 * Dispatch-only source interface for grid-holder notifications. It has three parameterless signals
 * for holder, state and controllability changes, the flip action's enActionState, and the flip's
 * progress as an int percentage.
 */
namespace Rendario.XT.Instrument.gen
{
    using Rendario.XT.Common.gen;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Handlers are matched by DispIds 0x75 through 0x79, so these values must stay equal to the
    /// server's event IDs.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch), ComImport, Guid("9D4B52AF-5EB6-48D4-A28A-E7D89CBCCB3F"), TypeLibType((short) 0x1000)]
    public interface IAutomaticQuickFlipGridHolderControlEvents
    {
        [DispId(0x75), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnGridHoldersChanged();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x76)]
        void OnGridHoldersStatesChanged();
        [DispId(0x77), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnGridHoldersControllabilityInfoChanged();
        [DispId(0x78), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnFlipGridHoldersToStateActionStateChanged([In] enActionState enValue);
        /// <summary>
        /// lPercentage is passed on as received, with no range check on this side.
        /// </summary>
        [DispId(0x79), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnFlipGridHoldersToStateProgressChanged([In] int lPercentage);
    }
}
