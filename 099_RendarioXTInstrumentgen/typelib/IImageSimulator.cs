// Stands in for IImageSimulator of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Rendario.XT.Common.gen;
using Rendario.XT.Imaging.gen;
using Rendario.Imaging.gen;

namespace Rendario.XT.Instrument.gen
{
    public interface IImageSimulator
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Rendario.Imaging.gen.IRawImage2 GetImageBuffer([In] int nAcquisitionChannel, [In] int nScanConnectionIndex);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void UpdateImageBuffer([In] int nScanConnectionIndex);
    }
}
