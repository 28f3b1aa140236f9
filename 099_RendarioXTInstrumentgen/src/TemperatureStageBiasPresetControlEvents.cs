/*
 * Declares the event interface through which the temperature stage bias preset control reports
 * changes, with one delegate type per event. The events cover the current and target state,
 * completion, whether the control is controllable or abortable, states becoming allowed or
 * disallowed, errors, and a synchronized flag. The members are listed out of DispId order (1, 4,
 * 5, 9, 2, 3, 6, 7, 8). Each event is identified by its DispId, so those numbers must stay fixed
 * when members are moved or added.
 */
namespace Rendario.XT.Instrument.gen
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [InterfaceType(((short)(2)))]
    [Guid("8DBB4A69-1350-4A45-8F76-4FD5A1110ADD")]
    [TypeLibType(((short)(4096)))]
    [ComImport()]
    public interface ITemperatureStageBiasPresetControlEvents
    {
        /// <summary>
        /// Unlike OnControllableChanged and OnAbortableChanged, this flag arrives as an int rather
        /// than a bool.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void _OnSynchronizedChanged([In()] int Value);
        
        /// <summary>
        /// OnValueChanged reports the state now in effect, while OnTargetValueChanged reports the
        /// state that was asked for. The two can therefore differ for a while.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnValueChanged([In()] enTemperatureStageBiasPreset State);
        
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnTargetValueChanged([In()] enTemperatureStageBiasPreset State);
        
        /// <summary>
        /// The only event here without an argument, so a handler learns nothing from the call
        /// beyond the fact that it happened.
        /// </summary>
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnFinished();
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnControllableChanged([In()] bool Value);
        
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnAbortableChanged([In()] bool Value);
        
        /// <summary>
        /// Each call names a single state. A handler that needs the whole allowed set has to build
        /// it from successive allowed and disallowed events.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnStateAllowedChanged([In()] enTemperatureStageBiasPreset State);
        
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnStateDisallowedChanged([In()] enTemperatureStageBiasPreset State);
        
        /// <summary>
        /// UnmanagedType.Error marks the int as an HRESULT in the type library. The handler
        /// receives the raw 32-bit code.
        /// </summary>
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnError([In()] [MarshalAs(UnmanagedType.Error)] int Error);
    }
    
    /// <summary>
    /// ComVisible(false) keeps these delegate types hidden from COM. Each one copies the parameters
    /// of its event, so a handler bound to it sees the same values.
    /// </summary>
    [ComVisible(false)]
    public delegate void ITemperatureStageBiasPresetControlEvents_OnValueChangedEventHandler([In()] enTemperatureStageBiasPreset State);
    
    [ComVisible(false)]
    public delegate void ITemperatureStageBiasPresetControlEvents_OnTargetValueChangedEventHandler([In()] enTemperatureStageBiasPreset State);
    
    [ComVisible(false)]
    public delegate void ITemperatureStageBiasPresetControlEvents_OnFinishedEventHandler();
    
    [ComVisible(false)]
    public delegate void ITemperatureStageBiasPresetControlEvents_OnControllableChangedEventHandler([In()] bool Value);
    
    [ComVisible(false)]
    public delegate void ITemperatureStageBiasPresetControlEvents_OnAbortableChangedEventHandler([In()] bool Value);
    
    [ComVisible(false)]
    public delegate void ITemperatureStageBiasPresetControlEvents_OnStateAllowedChangedEventHandler([In()] enTemperatureStageBiasPreset State);
    
    [ComVisible(false)]
    public delegate void ITemperatureStageBiasPresetControlEvents_OnStateDisallowedChangedEventHandler([In()] enTemperatureStageBiasPreset State);
    
    /// <summary>
    /// Keeps the MarshalAs Error attribute of the event, so the error code is typed the same way on
    /// both sides.
    /// </summary>
    [ComVisible(false)]
    public delegate void ITemperatureStageBiasPresetControlEvents_OnErrorEventHandler([In()] [MarshalAs(UnmanagedType.Error)] int Error);
    
    /// <summary>
    /// The double underscore comes from joining the interface name with the method name
    /// _OnSynchronizedChanged.
    /// </summary>
    [ComVisible(false)]
    public delegate void ITemperatureStageBiasPresetControlEvents__OnSynchronizedChangedEventHandler([In()] int Value);
}
