// Stands in for enRetractableStem4State of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Rendario.XT.Common.gen;
using Rendario.XT.Imaging.gen;
using Rendario.Imaging.gen;

namespace Rendario.XT.Instrument.gen
{
    public enum enRetractableStem4State
    {
        enRetractableStem4State_Error,
        enRetractableStem4State_MovingDown,
        enRetractableStem4State_MovingUp,
        enRetractableStem4State_Retracted,
        enRetractableStem4State_Stopped,
        enRetractableStem4State_Inserted,
        enRetractableStem4State_Unplugged,
    }
}
