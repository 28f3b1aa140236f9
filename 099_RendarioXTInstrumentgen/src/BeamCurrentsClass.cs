/*
 * Lets .NET code walk a COM collection of beam currents with foreach. The custom marshaler on
 * GetEnumerator converts the COM enumerator into an IEnumerator. The class also raises
 * IBeamCurrentsEvents to subscribers.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
    [ComImport]
    [Guid("321933F0-3712-4B48-A553-6463FDCB9639")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IBeamCurrentsEvents))]
    public class BeamCurrentsClass : 
        IBeamCurrents,
        BeamCurrents,
        IBeamCurrentsEvents_Event,
        IEnumerable
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
    }
}
