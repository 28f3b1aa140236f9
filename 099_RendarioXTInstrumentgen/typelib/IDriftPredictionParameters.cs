// Stands in for IDriftPredictionParameters of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Rendario.XT.Common.gen;
using Rendario.XT.Imaging.gen;
using Rendario.Imaging.gen;

namespace Rendario.XT.Instrument.gen
{
    public interface IDriftPredictionParameters
    {
        double TimeOffset { get; set; }
        double X1 { get; set; }
        double X2 { get; set; }
        double X3 { get; set; }
        double Y1 { get; set; }
        double Y2 { get; set; }
        double Y3 { get; set; }
        double x0 { get; set; }
        double y0 { get; set; }
        bool RedoRescan { get; set; }
    }
}
