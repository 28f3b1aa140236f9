// Stands in for enScanMode of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Rendario.XT.Common.gen;
using Rendario.XT.Imaging.gen;
using Rendario.Imaging.gen;

namespace Rendario.XT.Instrument.gen
{
    public enum enScanMode
    {
        scmDiscreteNoFlyback,
        scmDiscreteWithFlyback,
        scmSlow,
        scmFast,
        scmBeamleader,
        scmNotFlyback,
        scmHighQuality,
        ENUMScanMode_Frame,
        ENUMScanMode_Spot,
        ENUMScanMode_Line,
        ENUMScanMode_HorizontalLineLine,
        enClipped,
        enStitching,
        enLineX,
        enScanMode_StandardScanMode,
        enScanMode_ReducedScanMode,
        enScanMode_SquareScanMode,
        enScanMode_BiDirectionalScanMode,
        enScanMode_BiDirectionalReducedScanMode,
        enScanMode_BiDirectionalFastScanMode,
        enScanMode_BiDirectionalFastReducedScanMode,
    }
}
