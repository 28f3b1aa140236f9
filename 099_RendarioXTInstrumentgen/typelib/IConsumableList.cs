// Stands in for IConsumableList of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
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
    /// Keeps a list of consumable records, each added from a path and an enConsumableType, through
    /// COM dispatch members that are all InternalCall. Add returns an int. SetState, GetState and
    /// Remove each take an int Cookie to pick a record. GetState returns a path, a state and a
    /// description through out parameters.
    /// </summary>
    public interface IConsumableList
    {
        /// <summary>
        /// DispId -4 is the standard COM id for a new-enumerator member. The custom marshaler wraps
        /// the returned COM enumerator as a .NET IEnumerator, which has MoveNext and Current, so
        /// foreach can walk the list through this method by pattern.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Custo" +
        	"mMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [global::System.Runtime.InteropServices.DispIdAttribute(-4)]
        global::System.Collections.IEnumerator GetEnumerator();

        /// <summary>
        /// The path is passed as a BSTR and the record type as an enum value.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743811)]
        int Add([In] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Path, [In] global::Rendario.XT.Instrument.gen.enConsumableType TypeOfRecord);

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743812)]
        void SetState([In] int Cookie, [In] global::Rendario.XT.Instrument.gen.enConsumableState State, [In] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Description);

        /// <summary>
        /// Path and Description come back as BSTRs, which interop converts to managed strings.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743813)]
        void GetState([In] int Cookie, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] out string Path, out  global::Rendario.XT.Instrument.gen.enConsumableState enState, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] out string Description);

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743814)]
        void Remove([In] int Cookie);
    }
}
