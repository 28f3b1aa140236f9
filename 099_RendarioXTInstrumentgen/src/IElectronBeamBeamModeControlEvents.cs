/*
 * Declares the dispatch sink for enEBeamMode control notifications: value and target changes,
 * completion, controllable and abortable flags, allowed and disallowed states, errors and
 * synchronisation. Calls arrive through IDispatch by DispId, so the ids must match the source.
 */
namespace Rendario.XT.Instrument.gen
{
    using System;
    using System.Runtime;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    [Guid("8F40E77F-B6FD-4E14-AD44-23AF21334F37")]
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IElectronBeamBeamModeControlEvents
    {
        
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnValueChanged([In()] enEBeamMode State);
        
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnTargetValueChanged([In()] enEBeamMode State);
        
        /// <summary>
        /// This notification carries no argument, unlike every other one in this sink.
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
        void OnStateAllowedChanged([In()] enEBeamMode State);
        
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnStateDisallowedChanged([In()] enEBeamMode State);
        
        /// <summary>
        /// The int is marshaled as an HRESULT because of UnmanagedType.Error, so it carries a COM
        /// status code.
        /// </summary>
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnError([MarshalAs(UnmanagedType.Error), In()] int Error);
        
        /// <summary>
        /// DispId 1 passes an int, whereas the controllable and abortable flags under ids 2 and 3
        /// pass bools.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void _OnSynchronizedChanged([In()] int Value);
    }
}
