#pragma warning disable 1591

namespace Rendario.XT.Instrument.gen
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Retractable detector coclass; GetConnected reports the detector type.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("E6D6FF58-9510-4A2B-ABE2-6A5D92C58783")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComSourceInterfacesAttribute("Rendario.XT.Instrument.gen.IRetractableDetectorEvents\0\0")]
    public class RetractableDetectorClass : IRetractableDetector, RetractableDetector, IRetractableDetectorEvents_Event, IRetractableDetector2
    {
        /// <summary>
        /// Insert and Retract run on the native side; watch RetractableDeviceState for progress.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Insert();

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Retract();

        /// <summary>
        /// Returns the type of the connected detector.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern enDetectorType GetConnected();
        public virtual extern bool InsertAllowed { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern bool RetractAllowed { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern RetractableDeviceState State { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
