// Stands in for PatternCircleEx of the Rendario.XT.ViewServer.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Rendario.XT.Common.gen;
using Rendario.XT.Instrument.gen;
using Rendario.XT.Imaging.gen;

namespace Rendario.XT.ViewServer.gen
{
    [ComImport]
    [Guid("6BD4DD8B-78D4-4D9D-B114-6A1631AD952F")]
    [CoClass(typeof(PatternCircleExClass))]
    public interface PatternCircleEx : IPatternCircleEx, IPatternCircleExEvents_Event, IPatternShapeEx, IPatternShapeInternal, IXMLPersist
    {
    }
}
