/*
 * Declares the dispatch sink for change notifications from the enBeamAngleTypeForCP2 control, plus
 * one delegate for its abortable notification. Calls arrive by DispId, so the ids must match the
 * source rather than the declaration order.
 */
namespace Rendario.XT.Instrument.gen
{
    using System;
    using System.Runtime;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    [Guid("4C282980-A599-4B26-A05D-E9E0D7CAAF36")]
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IElectronBeamAngleTypeForCP2ControlEvents
    {
        
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnValueChanged([In()] enBeamAngleTypeForCP2 State);
        
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnTargetValueChanged([In()] enBeamAngleTypeForCP2 State);
        
        /// <summary>
        /// This is the only notification here with no argument.
        /// </summary>
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnFinished();
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnControllableChanged([In()] bool Value);
        
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnAbortableChanged([In()] bool Value);
        
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnStateAllowedChanged([In()] enBeamAngleTypeForCP2 State);
        
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnStateDisallowedChanged([In()] enBeamAngleTypeForCP2 State);
        
        /// <summary>
        /// UnmanagedType.Error marshals the value as an HRESULT, so Error holds a COM status code.
        /// </summary>
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnError([MarshalAs(UnmanagedType.Error), In()] int Error);
        
        /// <summary>
        /// DispId 1 carries an int, unlike the bool used by the controllable and abortable
        /// notifications.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void _OnSynchronizedChanged([In()] int Value);
    }
    
    /// <summary>
    /// Matches OnAbortableChanged above, and ComVisible(false) hides this delegate type from COM.
    /// </summary>
    [ComVisible(false)]
    public delegate void IElectronBeamAngleTypeForCP2ControlEvents_OnAbortableChangedEventHandler([In()] bool Value);
}
