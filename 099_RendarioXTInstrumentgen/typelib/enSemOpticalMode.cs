// Stands in for enSemOpticalMode of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Rendario.XT.Common.gen;
using Rendario.XT.Imaging.gen;
using Rendario.Imaging.gen;

namespace Rendario.XT.Instrument.gen
{
    public enum enSemOpticalMode
    {
        SOM_ELECTRON_SPOT,
        SOM_ELECTRON_IMAGE,
        SOM_BSED_SPOT,
        enMode_Imaging,
        enMode_SubEv,
        enMode_Analytical,
    }
}
