/*
 * Declares a COM list of temperature-stage profile points. The list can be enumerated, supplies
 * point objects from Create, and is edited by index through Insert, Update, Delete and DeleteAll,
 * with a per-item duration query that returns a double. A separate IDispatch event interface tells
 * sinks when the profile or its times change, and the two parameterless delegates match those
 * notifications.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.CustomMarshalers;

namespace Rendario.XT.Instrument.gen
{
    /// <summary>
    /// TypeLibType 4352 combines FDispatchable and FOleAutomation; with no InterfaceType given the
    /// interface is treated as dual, so declaration order fixes the vtable slots.
    /// </summary>
    [ComImport]
    [TypeLibType((short)4352)]
    [Guid("39DDACE6-EC19-43BE-98EE-7DFABB1D8F9A")]
    public interface ITemperatureStageProfile : IEnumerable
    {
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(EnumeratorToEnumVariantMarshaler))]
        [MethodImpl(MethodImplOptions.InternalCall)]
        IEnumerator GetEnumerator();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ITemperatureStageProfilePoint Create();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void Insert([In, MarshalAs(UnmanagedType.I4)] int AtIndex, [In, MarshalAs(UnmanagedType.Interface)] ITemperatureStageProfilePoint ProfilePoint);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void Update([In, MarshalAs(UnmanagedType.I4)] int Index, [In, MarshalAs(UnmanagedType.Interface)] ITemperatureStageProfilePoint ProfilePoint);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void Delete([In, MarshalAs(UnmanagedType.I4)] int Index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void DeleteAll();

        [MethodImpl(MethodImplOptions.InternalCall)]
        double CalculateItemDuration([In, MarshalAs(UnmanagedType.I4)] int Index);
    }

    [InterfaceType((short)2)]
    [Guid("FB48DF9B-6666-4A5A-AFD2-0DBAE3065BC6")]
    [TypeLibType((short)4096)]
    [ComImport]
    public interface ITemperatureStageProfileEvents
    {
        /// <summary>
        /// Sinks receive these events by DispId 6101 and 6102, not by name or declaration order.
        /// </summary>
        [DispId(6101)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnTemperatureStageProfileChanged();

        [DispId(6102)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnTemperatureStageProfileTimesChanged();
    }

    [ComVisible(false)]
    public delegate void ITemperatureStageProfileEvents_OnTemperatureStageProfileChangedEventHandler();

    [ComVisible(false)]
    public delegate void ITemperatureStageProfileEvents_OnTemperatureStageProfileTimesChangedEventHandler();
}
