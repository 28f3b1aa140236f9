// Stands in for IHolder of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Rendario.XT.Common.gen;
using Rendario.XT.Imaging.gen;
using Rendario.Imaging.gen;

namespace Rendario.XT.Instrument.gen
{
    /// <summary>
    /// Declares holder calls reached through COM: selecting a holder by id, loading its data, and
    /// setting or reading the offset, default load position and sample size as HolderOffset
    /// structs. Every member is an InternalCall runtime method with an explicit DispId. The setters
    /// take their struct by ref marked In, and the getters write it out.
    /// </summary>
    public interface IHolder
    {
        /// <summary>
        /// DispId -4 is the standard COM id for a new enumerator; the custom marshaler wraps the
        /// IEnumVARIANT that the object returns as a .NET IEnumerator, so foreach can walk the
        /// holder.
        /// </summary>
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();

        [DispId(1610743814)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void SetHolderID([In] int holderId);

        /// <summary>
        /// Both the id and the name come back through out parameters, the name as a BSTR, so one
        /// call reads both.
        /// </summary>
        [DispId(1610743815)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void GetHolderIDName(out int holderId, [MarshalAs(UnmanagedType.BStr)] out string Name);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610743816)]
        void LoadHolderData();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610743817)]
        void SetOffset([In] ref HolderOffset offsetPosition);

        /// <summary>
        /// Unlike the other getters, this one also takes an int axisMask, which nothing here
        /// interprets.
        /// </summary>
        [DispId(1610743818)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void GetOffset(out HolderOffset offsetPosition, [In] int axisMask);

        [DispId(1610743819)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void SetDefaultLoadPosition([In] ref HolderOffset offsetPosition);

        [DispId(1610743820)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void GetDefaultLoadPosition(out HolderOffset offsetPosition);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610743851)]
        void SetSampleSize([In] ref HolderOffset sampleSize);

        [DispId(1610743852)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void GetSampleSize(out HolderOffset sampleSize);
    }
}
