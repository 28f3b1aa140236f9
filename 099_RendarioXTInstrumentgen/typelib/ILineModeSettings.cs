// Stands in for ILineModeSettings of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Rendario.XT.Common.gen;
using Rendario.XT.Imaging.gen;
using Rendario.Imaging.gen;

namespace Rendario.XT.Instrument.gen
{
    public interface ILineModeSettings
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void GetResolution(out int Width, out int Height, out int Depth);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        void SetResolution([In] int Width, [In] int Height, [In] int Depth);
        double Position { get; set; }
    }
}
