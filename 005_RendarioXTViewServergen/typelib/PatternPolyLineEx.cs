// Stands in for PatternPolyLineEx of the Rendario.XT.ViewServer.gen type library, which no part holds: declaration only, written from its callers in the parts.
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
    [Guid("A00DDFF7-9EC0-440B-B676-1892EF2C547B")]
    [CoClass(typeof(PatternPolyLineExClass))]
    public interface PatternPolyLineEx : IPatternPolyLineEx, IPatternPolyLineExEvents_Event, IPatternShapeEx, IPatternShapeInternal, Rendario.XT.Common.gen.IXMLPersist
    {
    }
}
