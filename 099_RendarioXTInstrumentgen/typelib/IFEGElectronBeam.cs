// Stands in for IFEGElectronBeam of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Rendario.XT.Common.gen;
using Rendario.XT.Imaging.gen;
using Rendario.Imaging.gen;

namespace Rendario.XT.Instrument.gen
{
    public interface IFEGElectronBeam
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(24)]
        double get_ExpectedBeamDiameter([In] double HV, [In] double Spot, [In] double ApertureDiameter);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(23)]
        double get_ExpectedBeamCurrent([In] double HV, [In] double Spot, [In] double ApertureDiameter);
    }
}
