/*
 * Declares the dispatch-only sink that the COM object calls to report needle state, valve state
 * and whether each command is currently allowed. Calls arrive through IDispatch by DispId, so the
 * ids 1 to 6 must match the source, not the declaration order.
 */
namespace Rendario.XT.Instrument.gen
{
    using System;
    using System.Runtime;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    [Guid("C8B07E3D-341F-4670-9B1B-101F0B57A153")]
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IEBeamChargeNeutralizerEvents
    {
        
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnNeedleStateChanged([In()] OnOffSwitchState State);
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnValveStateChanged([In()] OnOffSwitchState State);
        
        /// <summary>
        /// DispIds 3 to 6 each carry one bool for a command of IEBeamChargeNeutralizer, in that
        /// interface's order: insert, retract, open, close.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnInsertNeedleAllowedChanged([In()] bool InsertAllowed);
        
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnRetractNeedleAllowedChanged([In()] bool RetractAllowed);
        
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnOpenValveAllowedChanged([In()] bool openAllowed);
        
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnCloseValveAllowedChanged([In()] bool closeAllowed);
    }
}
