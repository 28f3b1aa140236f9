/*
 * Binds a COM holder object that .NET code can walk with foreach and that holds per-holder data.
 * That data covers an ID with a name, an offset, a default load position and a sample size, the
 * last three all as HolderOffset values. Setters take the struct by reference and getters fill it
 * through out parameters.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
    [ComImport]
    [Guid("568A2C60-A5B3-447A-ACC7-3C023BD25D52")]
    [ComSourceInterfaces("Rendario.XT.Instrument.gen.IHolderEvents\0\0")]
    [ClassInterface(ClassInterfaceType.None)]
    public class HolderClass : IHolder, Holder, IHolderEvents_Event, IEnumerable
    {
        /// <summary>
        /// DispId -4 marks the COM enumerator, which the custom marshaler turns into an IEnumerator
        /// so foreach works.
        /// </summary>
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
        /// <summary>
        /// Each DispId in this class must match the COM object's dispatch table; renumbering one
        /// breaks late-bound calls to it.
        /// </summary>
        [DispId(1610743814)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void SetHolderID([In] int holderId);
        /// <summary>
        /// ID and name come back together from one call, the name as a BSTR.
        /// </summary>
        [DispId(1610743815)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void GetHolderIDName(out int holderId, [MarshalAs(UnmanagedType.BStr)] out string Name);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610743816)]
        public virtual extern void LoadHolderData();
        /// <summary>
        /// The offset is passed by reference and marked [In], so it travels to COM as a pointer to
        /// the caller's value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610743817)]
        public virtual extern void SetOffset([In] ref HolderOffset offsetPosition);
        /// <summary>
        /// Unlike the other getters this one also takes an axisMask integer, passed in alongside
        /// the out struct.
        /// </summary>
        [DispId(1610743818)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void GetOffset(out HolderOffset offsetPosition, [In] int axisMask);
        [DispId(1610743819)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void SetDefaultLoadPosition([In] ref HolderOffset offsetPosition);
        [DispId(1610743820)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void GetDefaultLoadPosition(out HolderOffset offsetPosition);
        /// <summary>
        /// Sample size reuses the HolderOffset struct, passed the same way as the offset setters.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610743851)]
        public virtual extern void SetSampleSize([In] ref HolderOffset sampleSize);
        [DispId(1610743852)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void GetSampleSize(out HolderOffset sampleSize);
    }

}
