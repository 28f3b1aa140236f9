/*
 * Wraps a COM retractable device with insert and retract calls, read-only flags and a state, all
 * forwarded to the COM object, with events through IRetractableDeviceEvents.
 */
#pragma warning disable 1591

namespace Rendario.XT.Instrument.gen
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImportAttribute()]
    [GuidAttribute("58D4BF83-B89E-415F-9B0D-A31E740F7566")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComSourceInterfacesAttribute("Rendario.XT.Instrument.gen.IRetractableDeviceEvents\0\0")]
    public class RetractableDeviceClass : IRetractableDevice, RetractableDevice, IRetractableDeviceEvents_Event
    {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Insert();

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Retract();
        public virtual extern bool InsertAllowed { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern bool RetractAllowed { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// State returns RetractableDeviceState, whose alias names share numbers with the
        /// en-prefixed ones, so compare by value.
        /// </summary>
        public virtual extern RetractableDeviceState State { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
