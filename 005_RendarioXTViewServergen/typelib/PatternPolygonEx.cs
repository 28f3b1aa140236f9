// Stands in for PatternPolygonEx of the Rendario.XT.ViewServer.gen type library, which no part holds: declaration only, written from its callers in the parts.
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
    [Guid("48772240-38D5-474D-B621-86420C96F50A")]
    [CoClass(typeof(PatternPolygonExClass))]
    public interface PatternPolygonEx : IPatternPolygonEx, IPatternPolygonExEvents_Event, IPatternShapeEx, IPatternShapeInternal, IXMLPersist
    {
    }
}
