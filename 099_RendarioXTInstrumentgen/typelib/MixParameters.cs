// Stands in for MixParameters of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Rendario.XT.Common.gen;
using Rendario.XT.Imaging.gen;
using Rendario.Imaging.gen;

namespace Rendario.XT.Instrument.gen
{
    public interface MixParameters
    {
        bool UpdateData { get; set; }

        int CoupleRatios { get; set; }

        int Sources { get; set; }

        enMixType Type { get; set; }

        int[] SourceColorBlack { get; }

        int[] SourceColorWhite { get; }

        int[] SourceInverted { get; }

        double[] SourceRatio { get; }
    }
}
