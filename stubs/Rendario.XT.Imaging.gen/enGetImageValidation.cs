// Stands in for enGetImageValidation of the microscope server's Rendario.XT.Imaging.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.Imaging.gen
{
    public enum enGetImageValidation
    {
        iGIV_STRICT,
        iGIV_REUSE_1,
        iGIV_RESHOW,
        enCheckLatestFrame,
        eAlignmentResultValidation,
        eAutoContrastBrightnessResultValidation,
        eNone,
    }
}
