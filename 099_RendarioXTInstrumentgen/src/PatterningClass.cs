/*
 * Wraps a COM patterning object exposing one call, State, which reports the current
 * enPatterningState through an out parameter rather than a return value.
 */
#pragma warning disable 1591

namespace Rendario.XT.Instrument.gen
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImportAttribute()]
    [GuidAttribute("F67C5F50-A6F8-4880-9298-A31AEFBFD5D0")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public class PatterningClass : IPatterning, Patterning
    {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(5)]
        public virtual extern void State(out enPatterningState State);
    }
}
