/*
 * Gives .NET access to a COM collection of apertures that raises IAperturesEvents. Count and the
 * integer indexer read single items, and GetEnumerator lets foreach walk the collection. It can
 * also read the date of the last lifetime reset as a BSTR string and reset all lifetimes at once.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
    [ComImport]
    [Guid("8F5EB7BA-DF1B-4006-BA04-FC9E9D1A3174")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IAperturesEvents))]
    public class AperturesClass : 
        IApertures,
        Apertures,
        IAperturesEvents_Event,
        IEnumerable
    {
        /// <summary>
        /// The custom marshaler turns the COM enumerator, returned under dispatch ID -4 (the
        /// standard new-enum ID), into a .NET IEnumerator; this is what lets foreach work on the
        /// collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [DispId(-4)]
        public virtual extern IEnumerator GetEnumerator();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610743812)]
        public virtual extern string GetLastResetDate();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743813)]
        public virtual extern void ResetAllLifeTimes();
        public virtual extern int Count { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern IAperture this[int Index] { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
