/*
 * Coclass that sets a value and waits, with an int timeout in milliseconds bounding the wait.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace Rendario.XT.Instrument.gen {
    [ComImportAttribute()]
    [GuidAttribute("0028B626-2774-4ED8-A236-AA93722408DD")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComSourceInterfacesAttribute("Rendario.XT.Instrument.gen.IFibHVModuleEvents\0\0")]
    public partial class CoFibHVModuleClass : IFibHVModule, CoFibHVModule, IFibHVModuleEvents_Event {
        
        /// <summary>
        /// Value is a double and TimeoutMs is in milliseconds. The method returns nothing, so any
        /// failure shows only as an exception.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void SetPointAndWait([InAttribute()] double Value, [InAttribute()] int TimeoutMs);
    }
}
