/*
 * Registers and unregisters receivers of time data and of frequency-spectrum data with a COM
 * object that also raises IBeamOnEdgeEvents. Each Subscribe method has an Unsubscribe partner that
 * takes the same interface type. A receiver therefore leaves by passing the same object it joined
 * with. Each receiver is sent as a COM interface pointer.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
    [ComImport]
    [Guid("33DB81EF-FC79-4FFB-B29B-218DEE611347")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IBeamOnEdgeEvents))]
    public class BeamOnEdgeClass : 
        IBeamOnEdge,
        BeamOnEdge,
        IBeamOnEdgeEvents_Event
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610678287)]
        public virtual extern void SubscribeTimeDataAcquisition([In, MarshalAs(UnmanagedType.Interface)] IPiaRecorderAcquisition pValue);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610678288)]
        public virtual extern void UnsubscribeTimeDataAcquisition([In, MarshalAs(UnmanagedType.Interface)] IPiaRecorderAcquisition pValue);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610678289)]
        public virtual extern void SubscribeSpectralDataAcquisition([In, MarshalAs(UnmanagedType.Interface)] IPiaFrequencySpectrumAcquisition pValue);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610678290)]
        public virtual extern void UnsubscribeSpectralDataAcquisition([In, MarshalAs(UnmanagedType.Interface)] IPiaFrequencySpectrumAcquisition pValue);
    }
}
