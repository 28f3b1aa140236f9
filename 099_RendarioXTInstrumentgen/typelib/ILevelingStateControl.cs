// Stands in for ILevelingStateControl of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Rendario.XT.Common.gen;
using Rendario.XT.Imaging.gen;
using Rendario.Imaging.gen;

namespace Rendario.XT.Instrument.gen
{
    public interface ILevelingStateControl
    {
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetTargetValue([In] enLevelingState State, [In] Rendario.XT.Common.gen.enCallType CallType = 0);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetValue([In] enLevelingState State);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string StateName([In] enLevelingState State);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetStateByName([In] [MarshalAs(UnmanagedType.BStr)] string Name);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetStateAllowed([In] enLevelingState State, [In] bool Allowed);
    }
}
