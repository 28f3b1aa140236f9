// Stands in for PatternPositionDataClass of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Rendario.XT.Common.gen;
using Rendario.XT.Imaging.gen;
using Rendario.Imaging.gen;

namespace Rendario.XT.Instrument.gen
{
    [ComImport]
    [Guid("50D24767-5BEF-4325-B23F-9F914CB81AF9")]
    [ClassInterface((short)0)]
    public class PatternPositionDataClass : PatternPositionData
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetSize(int size);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object GetAccess();
    }
}
