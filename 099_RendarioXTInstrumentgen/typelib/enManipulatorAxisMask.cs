// Stands in for enManipulatorAxisMask of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Rendario.XT.Common.gen;
using Rendario.XT.Imaging.gen;
using Rendario.Imaging.gen;

namespace Rendario.XT.Instrument.gen
{
    public enum enManipulatorAxisMask
    {
        remsAM_Mask_X,
        remsAM_Mask_Y,
        remsAM_Mask_Z,
        remsAM_Mask_R,
        ManipulatorAxisMaskX,
        ManipulatorAxisMaskY,
        ManipulatorAxisMaskZ,
        ManipulatorAxisMaskR,
        enManipulatorAxisMask_X,
        enManipulatorAxisMask_Y,
        enManipulatorAxisMask_Z,
        enManipulatorAxisMask_R,
    }
}
