// Stands in for enDBBeamType of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Rendario.XT.Common.gen;
using Rendario.XT.Imaging.gen;
using Rendario.Imaging.gen;

namespace Rendario.XT.Instrument.gen
{
    public enum enDBBeamType
    {
        dbElectron,
        dbIon,
        DBT_ELECTRON,
        DBT_ION,
        DBT_STEM,
        DBT_MIXED,
        DBT_UNKOWN,
        enDBBeamTypeSecond,
        enDBBeamTypeElectron,
        enElectron,
        enIon,
        dbbtElectron,
        dbbtGas,
        dbbtIon,
        dbbtExternal,
        dbbtOptical,
        enDBBeamTypeIon,
        enDBBeamTypeRaman,
        enDBBeamTypeXRay,
        enDBBeamTypeNotDefined,
    }
}
