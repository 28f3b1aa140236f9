/*
 * Coclass exposing ICapProbe. ResetTrainedValues, bound to dispatch ID 4, is the only method it
 * declares, and the runtime forwards the call to the native object.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace Rendario.XT.Instrument.gen {
    [ComImportAttribute()]
    [GuidAttribute("4E908973-2E75-4FA4-A5F5-8FE79E3B4298")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public partial class CapProbeClass : ICapProbe, CapProbe {
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(4)]
        public virtual extern void ResetTrainedValues();
    }
}
