/*
 * Coclass that sets a state synchronously and turns an int error code into text. The text arrives
 * as a BSTR through an out parameter.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace Rendario.XT.Instrument.gen {
    [ComImportAttribute()]
    [GuidAttribute("6098F563-C6A5-481D-A56D-13210B175E04")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComSourceInterfacesAttribute("Rendario.XT.Instrument.gen.IFibGunControlEvents\0\0")]
    public partial class CoFibGunControlClass : IFibGunControl, CoFibGunControl, IFibGunControlEvents_Event {
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void SetStateSynchronously([InAttribute()] int State);
        
        /// <summary>
        /// Takes the int error code and writes the text into the out BSTR. The method has no return
        /// value.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void GetErrorText([InAttribute()] int Error, [MarshalAsAttribute(UnmanagedType.BStr)] out string psErrorText);
    }
}
