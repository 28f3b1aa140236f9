// Stands in for DriftCorrectionParametersSingleAxis of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Rendario.XT.Common.gen;

namespace Rendario.XT.Instrument.gen
{
    public struct DriftCorrectionParametersSingleAxis
    {
        public double A0;

        public double A1;

        public double A2;

        public double A3;
    }
}
