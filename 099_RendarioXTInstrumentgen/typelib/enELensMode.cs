// Stands in for enELensMode of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Rendario.XT.Common.gen;
using Rendario.XT.Imaging.gen;
using Rendario.Imaging.gen;

namespace Rendario.XT.Instrument.gen
{
    public enum enELensMode
    {
        LM_HIGH_MAG,
        LM_HIGH_RES,
        LM_LOW_MAG,
        LM_NARROW_FIELD_OPTIMIZED,
        LM_NARROW_FIELD_SYMMETRIC,
        LM_WIDE_FIELD_SYMMETRIC,
        enELensMode_Immersion,
        enELensMode_WD,
        enELensMode_ICD,
        enELensMode_Both,
        enELensMode_Wien,
        enELensMode_None,
    }
}
