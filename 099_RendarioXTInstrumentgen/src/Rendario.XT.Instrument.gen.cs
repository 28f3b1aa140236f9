/*
 * Declares managed bindings for a COM instrument library, so the runtime can forward each call to
 * the native object instead of running a managed body. There are three kinds of binding. Typed
 * state collections can be enumerated, indexed and looked up by name. Event sink dispinterfaces
 * each come with delegates whose signatures copy their methods. Vtable interfaces cover
 * beam-current waiting, beam-on-edge acquisition subscription and stage axis homing and locking.
 * The GUIDs, DispIds and member order must match the native type library, because COM binds by
 * them.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Collections;
using System.Reflection;
namespace Rendario.XT.Instrument.gen
{
    /// <summary>
    /// Dual interface over a set of enAutomaticQuickFlipSocketState values, so the runtime builds
    /// its vtable from declaration order; moving members shifts the slots the native object
    /// expects.
    /// </summary>
    [ComImport, Guid("7A6F32B3-6A01-4316-8AC8-8889FDE0A1FC"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IAutomaticQuickFlipSocketStates : IEnumerable
    {
        /// <summary>
        /// DispId -4 is the standard COM new-enum id. The custom marshaler wraps the returned
        /// IEnumVARIANT as an IEnumerator, so foreach works from managed code, and "new" hides the
        /// inherited IEnumerable method so this marshaling applies.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        /// <summary>
        /// DispId 0 makes the indexer the default member, which late-bound callers reach without
        /// naming it; index checks are left to the native side.
        /// </summary>
        [DispId(0)]
        enAutomaticQuickFlipSocketState this[[In]int Index] { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] get; }
        [DispId(2)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; }
        /// <summary>
        /// SpecialName methods like this act as property getters that take a parameter, which a C#
        /// property cannot declare. The name goes out as a BSTR, and the state that comes back is
        /// whatever the native lookup returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(3)]
        enAutomaticQuickFlipSocketState get_StateByName([In] [MarshalAs(UnmanagedType.BStr)] string Name);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(4)]
        bool get_IsStateMember([In] enAutomaticQuickFlipSocketState State);
        /// <summary>
        /// The returned BSTR is turned into a managed string by the interop marshaler, so callers
        /// do not free it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_NameByState([In] enAutomaticQuickFlipSocketState State);
    }
    /// <summary>
    /// Outgoing event interface that is reached only through IDispatch, so the native source calls
    /// a sink by DispId, not by vtable slot; the values 201 and 202 must match what the source
    /// fires.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("5A227A12-3844-4D19-9436-55C18FC95D11")]
    public interface IAvailableValuesFloatEvents
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(201)]
        void OnIsValidChanged([In] bool IsValid);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(202)]
        void OnAllowedValuesChanged();
    }
    /// <summary>
    /// ComVisible(false) keeps this managed-only handler type out of any exported type library; its
    /// empty signature mirrors OnAllowedValuesChanged.
    /// </summary>
    [ComVisible(false)]
    public delegate void IAvailableValuesFloatEvents_OnAllowedValuesChangedEventHandler();
    [ComVisible(false)]
    public delegate void IAvailableValuesFloatEvents_OnIsValidChangedEventHandler([In] bool IsValid);
    /// <summary>
    /// Same collection shape as the quick-flip states but typed to enBeamAngleTypeForCP2, with its
    /// own interface GUID; the two are not interchangeable through COM.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("B908080F-6BAC-4112-8824-CA8E0536020D")]
    public interface IBeamAngleTypeForCP2States : IEnumerable
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        [DispId(0)]
        enBeamAngleTypeForCP2 this[[In]int Index] { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] get; }
        [DispId(2)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(3)]
        enBeamAngleTypeForCP2 get_StateByName([In] [MarshalAs(UnmanagedType.BStr)] string Name);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(4)]
        bool get_IsStateMember([In] enBeamAngleTypeForCP2 State);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_NameByState([In] enBeamAngleTypeForCP2 State);
    }
    /// <summary>
    /// IUnknown-only interface, with no DispIds, so the single method is bound purely by its vtable
    /// slot.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FNonExtensible), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("9AA30365-FC0B-46DD-880E-9E35D68218F5")]
    public interface IBeamCurrentMeasured
    {
        /// <summary>
        /// Returns only when the native call returns, so the calling thread is held for as long as
        /// the native side blocks.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void WaitForMeasuredValue();
    }
    /// <summary>
    /// Exposes enumeration alone, with no indexer or Count, so callers walk the items through the
    /// marshaled enumerator.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible), Guid("24B53B60-0855-4D56-BE86-246D8BD4E995")]
    public interface IBeamCurrents : IEnumerable
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
    }
    /// <summary>
    /// Sink for list changes that carries no payload, so a handler has to query the collection
    /// again to see what changed.
    /// </summary>
    [ComImport, Guid("58B97837-C374-4C6C-9F0B-0FA5424BF046"), TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IBeamCurrentsEvents
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void OnListChanged();
    }
    [ComVisible(false)]
    public delegate void IBeamCurrentsEvents_OnListChangedEventHandler();
    /// <summary>
    /// The type library marks this dual, but InterfaceIsIUnknown makes managed calls go through the
    /// vtable, so order decides binding here and the DispIds are not used on that path.
    /// </summary>
    [ComImport, Guid("396CB32E-DA83-455F-809D-533A146381A4"), TypeLibType(TypeLibTypeFlags.FDual), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IBeamOnEdge
    {
        /// <summary>
        /// Subscription methods come in pairs that take the same acquisition object, so a caller
        /// unsubscribes with the same object it subscribed with.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6001000F)]
        void SubscribeTimeDataAcquisition([In] [MarshalAs(UnmanagedType.Interface)] IPiaRecorderAcquisition pValue);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60010010)]
        void UnsubscribeTimeDataAcquisition([In] [MarshalAs(UnmanagedType.Interface)] IPiaRecorderAcquisition pValue);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60010011)]
        void SubscribeSpectralDataAcquisition([In] [MarshalAs(UnmanagedType.Interface)] IPiaFrequencySpectrumAcquisition pValue);
        [DispId(0x60010012)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UnsubscribeSpectralDataAcquisition([In] [MarshalAs(UnmanagedType.Interface)] IPiaFrequencySpectrumAcquisition pValue);
    }
    /// <summary>
    /// DefaultMember names the DispId 0 event, which is the dispatch default member, and keeps
    /// reflection in step with that id.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable), Guid("B16AD1FE-B84A-4AFF-80B2-E6DE57D91595"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), DefaultMember("OnBeamOnEdgeParameterChanged")]
    public interface IBeamOnEdgeEvents
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0)]
        void OnBeamOnEdgeParameterChanged();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void OnBeamOnEdgeScanStart();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void OnBeamOnEdgeScanStop();
    }
    [ComVisible(false)]
    public delegate void IBeamOnEdgeEvents_OnBeamOnEdgeParameterChangedEventHandler();
    [ComVisible(false)]
    public delegate void IBeamOnEdgeEvents_OnBeamOnEdgeScanStartEventHandler();
    [ComVisible(false)]
    public delegate void IBeamOnEdgeEvents_OnBeamOnEdgeScanStopEventHandler();
    /// <summary>
    /// Vtable-bound stage interface where axes travel as CoordinateMask values, so one call can
    /// query, home or lock several axes at once.
    /// </summary>
    [ComImport, Guid("B5674867-9D1D-475B-822F-BF2207A857A9"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FNonExtensible)]
    public interface IBulkStageDevice
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Stop();
        [MethodImpl(MethodImplOptions.InternalCall)]
        CoordinateMask GetHomedAxes();
        [MethodImpl(MethodImplOptions.InternalCall)]
        CoordinateMask GetHomeableAxes();
        /// <summary>
        /// Homing is requested by mask, and progress comes back through the HomingInProgressChanged
        /// and HomingProgressChanged events instead of a return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void HomeAxes([In] CoordinateMask mask);
        [MethodImpl(MethodImplOptions.InternalCall)]
        CoordinateMask GetLockedAxes();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetLockedAxes([In] CoordinateMask lockedAxes);
    }
    /// <summary>
    /// Dispatch sink for stage state and axis-mask changes, where each DispId from 1 to 6 maps to
    /// one notification the native source fires.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable), Guid("31E5BA8E-B6B2-43D4-8726-6D433DA12934"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IBulkStageDeviceEvents
    {
        /// <summary>
        /// The new BulkStageState is passed by value, so a handler sees the state carried by this
        /// event.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void StateChanged([In] BulkStageState newState);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void HomedAxesChanged([In] CoordinateMask lockedAxes);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void LockedAxesChanged([In] CoordinateMask lockedAxes);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void HomeableAxesChanged([In] CoordinateMask homeableAxes);
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void HomingInProgressChanged([In] bool InProgress);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        void HomingProgressChanged([In] int progressPercent);
    }
    /// <summary>
    /// These delegates copy the parameter lists of the sink methods above one for one, parameter
    /// names included, so a handler for each event takes exactly the value that event passes.
    /// </summary>
    [ComVisible(false)]
    public delegate void IBulkStageDeviceEvents_HomeableAxesChangedEventHandler([In] CoordinateMask homeableAxes);
    [ComVisible(false)]
    public delegate void IBulkStageDeviceEvents_HomedAxesChangedEventHandler([In] CoordinateMask lockedAxes);
    [ComVisible(false)]
    public delegate void IBulkStageDeviceEvents_HomingInProgressChangedEventHandler([In] bool InProgress);
    [ComVisible(false)]
    public delegate void IBulkStageDeviceEvents_HomingProgressChangedEventHandler([In] int progressPercent);
    [ComVisible(false)]
    public delegate void IBulkStageDeviceEvents_LockedAxesChangedEventHandler([In] CoordinateMask lockedAxes);
    [ComVisible(false)]
    public delegate void IBulkStageDeviceEvents_StateChangedEventHandler([In] BulkStageState newState);
}
