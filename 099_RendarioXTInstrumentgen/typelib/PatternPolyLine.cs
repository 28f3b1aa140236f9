// Stands in for PatternPolyLine of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Rendario.XT.Common.gen;
using Rendario.XT.Imaging.gen;
using Rendario.Imaging.gen;

namespace Rendario.XT.Instrument.gen
{
    [ComImport]
    [Guid("6B0800FE-3CAF-4C19-B5D7-940BD0A7FEC7")]
    [CoClass(typeof(PatternPolyLineClass))]
    public interface PatternPolyLine : IPatternPolyLine, IPatternPolyLineEvents_Event, IPatternShape, IXMLPersist
    {
    }
}
