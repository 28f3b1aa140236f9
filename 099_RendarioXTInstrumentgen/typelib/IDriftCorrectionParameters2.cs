// Stands in for IDriftCorrectionParameters2 of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Rendario.XT.Common.gen;

namespace Rendario.XT.Instrument.gen
{
    public interface IDriftCorrectionParameters2
    {
        double TimeOffset { get; }

        DriftCorrectionParametersSingleAxis XParams { get; }

        DriftCorrectionParametersSingleAxis YParams { get; }

        void SetXYParams(double TimeOffset, DriftCorrectionParametersSingleAxis XParams, DriftCorrectionParametersSingleAxis YParams);
    }
}
