// Stands in for IAlignmentProcedure of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Rendario.XT.Common.gen;
using Rendario.XT.Imaging.gen;
using Rendario.Imaging.gen;

namespace Rendario.XT.Instrument.gen
{
    public interface IAlignmentProcedure
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Start();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void Next();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void Previous();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        void Finish();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        void Cancel();
    }
}
