// Stands in for enSightPosition of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Rendario.XT.Common.gen;
using Rendario.XT.Imaging.gen;
using Rendario.Imaging.gen;

namespace Rendario.XT.Instrument.gen
{
    public enum enSightPosition
    {
        SIGHT_POSITION_FULL_BEAM,
        SIGHT_POSITION_IN_SHADOW,
        SIGHT_POSITION_ON_AXIS,
        SIGHT_POSITION_UNKNOWN,
        enSightPosition_Beam1,
        enSightPosition_S12,
        enSightPosition_S23,
        enSightPosition_S3,
        enSightPosition_Cold,
        enSightPositionNone,
        enSightPositionElectron,
        enSightPositionUpperIon,
        enSightPositionLowerIon,
        enSightPositionLongIonColumn,
    }
}
