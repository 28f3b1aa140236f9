// Stands in for IImageDataSources of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Rendario.XT.Common.gen;
using Rendario.XT.Imaging.gen;
using Rendario.Imaging.gen;

namespace Rendario.XT.Instrument.gen
{
    public interface IImageDataSources
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void MultipleStart([In] [MarshalAs(UnmanagedType.Struct)] object SafeArrayOfDataSources);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void MultipleStop([In] [MarshalAs(UnmanagedType.Struct)] object SafeArrayOfDataSources);
    }
}
